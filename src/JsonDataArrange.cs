/*
 * Parses JSON responses into rows on a shared Form1 instance, then posts the gathered data as
 * EUC-KR encoded form bodies. Each JsonDataArrange* method parses its own text and reads named
 * properties. It either sets scalar fields on the form or appends List<object> rows to one of the
 * form's lists (sil_data, abl_data, finc_data, cert_data, trust_data, sanho_data, sinin_data),
 * skipping rows whose key columns match a row already present, so earlier data wins. finc_get_chk
 * and cert_get_chk make the finance and cert methods stop reading once they have added data.
 * ArrDataToSendDataFormatMakeAsync flattens every list with JoinRows and posts it with the scalar
 * fields, while JsonDataSendAsync posts the four raw text fields instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Web;
using RestSharp;

// 샤프컨 dlls
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Net;

namespace g2bGetComp
{
    /// <summary>
    /// Holds no state of its own: every result is written onto the Form1 passed in, and the
    /// duplicate checks read that same form's lists, so rows left by any earlier call decide which
    /// new rows get added.
    /// </summary>
    public static class JsonDataArrange
    {
        // ==========================================================
        // 1. 사업자정보 처리 함수
        // ==========================================================
        public static void JsonDataArrangeBasicInfo(string jsonTxt, Form1 form)
        {
            // Reads the dlBaseInfoM object for number, addresses, phone and fax, and the
            // dlRprsvInfoL array for the representative name. Any exception jumps to the catch, so
            // fields assigned before the failure stay set and the ones after it are skipped.
            try
            {
                // JObject.Parse throws if the text is not a single JSON object, which goes
                // straight to the catch and leaves every form field untouched.
                var parsedJson = JObject.Parse(jsonTxt);
                // dlBaseInfoM 객체 접근
                var dlBaseInfoM = parsedJson["dlBaseInfoM"];

                // A JSON null parses to a JValue of type Null rather than a C# null, so both
                // checks are needed before indexing into the token.
                if (dlBaseInfoM != null && dlBaseInfoM.Type != JTokenType.Null)
                {
                    // 사업자번호, 주소, 전화번호 등 추출
                    string bzmnRegNo = dlBaseInfoM["bzmnRegNo"]?.ToString() ?? ""; // 사업자번호
                    string etpsBaseAddr = dlBaseInfoM["etpsBaseAddr"]?.ToString() ?? ""; // 본점 주소
                    string etpsDtlAddr = dlBaseInfoM["etpsDtlAddr"]?.ToString() ?? ""; // 본점 상세 주소
                    string etpsTlphNo = dlBaseInfoM["etpsTlphNo"]?.ToString() ?? ""; // 본점 전화번호
                    string etpsFaxNo = dlBaseInfoM["etpsFaxNo"]?.ToString() ?? ""; // 본점 팩스번호

                    // form 객체에 데이터 할당
                    form.businessNo = bzmnRegNo;
                    // ConvertSpecialChar unescapes and HTML-decodes the text, e.g. "A &amp; B"
                    // becomes "A & B"; the business number above is stored exactly as read.
                    form.companyAddr1 = ConvertSpecialChar(etpsBaseAddr);
                    form.companyAddr2 = ConvertSpecialChar(etpsDtlAddr);
                    form.telNo = ConvertSpecialChar(etpsTlphNo);
                    form.faxNo = ConvertSpecialChar(etpsFaxNo);
                }

                // === 대표자 정보 처리 ===
                JToken dlRprsvInfoL = parsedJson["dlRprsvInfoL"];
                // Requires a real array; an object, string or JSON null under this key is passed
                // over without error.
                if (dlRprsvInfoL != null && dlRprsvInfoL.Type == JTokenType.Array)
                {
                    // An empty array has Count() of 0, so the name fields keep whatever they held
                    // before.
                    if (dlRprsvInfoL.Count() > 0)
                    {
                        JToken representative = dlRprsvInfoL[0]; // 첫 번째 요소만 사용
                        string rprsvNm = representative["rprsvNm"]?.ToString() ?? "";

                        // A missing or empty name leaves ceoName and BsceoName unchanged, so a
                        // value set by an earlier call is not wiped out.
                        if (rprsvNm != "")
                        {
                            form.ceoName = ConvertSpecialChar(rprsvNm);
                            form.BsceoName = ConvertSpecialChar(rprsvNm);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only logged; the caller gets no signal that parsing failed or stopped part way.
                Debug.WriteLine("dlBaseInfoM 없음: " + e.Message);
            }
        }

        // 1. result 처리 함수 - 새버전
        // =======================================================
        public static void JsonDataArrangeBasicInfoNew(string jsonTxt, Form1 form)
        {
            // Does the same job as JsonDataArrangeBasicInfo for a response whose fields sit under
            // a single result object with other property names. It has no fax field, so faxNo
            // keeps whatever an earlier call stored.
            try
            {
                // Text that is not a JSON object throws here and reaches the catch before any
                // field is written.
                var parsedJson = JObject.Parse(jsonTxt);
                // result 객체 접근
                var result = parsedJson["result"];
                if (result != null && result.Type != JTokenType.Null)
                {
                    string bzmnRegNo = result["bzmnRegNo"]?.ToString() ?? ""; // 사업자번호
                    string baseAddr = result["baseAddr"]?.ToString() ?? ""; // 본점 주소
                    string dtlAddr = result["dtlAddr"]?.ToString() ?? ""; // 본점 상세 주소
                    string baseTlphNo = result["baseTlphNo"]?.ToString() ?? ""; // 본점 전화번호
                    string ceoName = result["etpsRprsvNm"]?.ToString() ?? ""; // 대표자명

                    // form 객체에 데이터 할당
                    form.businessNo = bzmnRegNo;
                    // Address and phone are overwritten unconditionally, so whichever of the two
                    // basic-info methods runs last decides these fields and businessNo.
                    form.companyAddr1 = ConvertSpecialChar(baseAddr);
                    form.companyAddr2 = ConvertSpecialChar(dtlAddr);
                    form.telNo = ConvertSpecialChar(baseTlphNo);

                    // ceoName is filled here only when it equals the empty string, so a
                    // representative name taken earlier from dlRprsvInfoL keeps priority.
                    // BsceoName follows the same condition. When etpsRprsvNm is missing, the empty
                    // string is written and both fields stay empty.
                    if (form.ceoName == "")
                    {
                        form.ceoName = ConvertSpecialChar(ceoName);
                        form.BsceoName = ConvertSpecialChar(ceoName);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("dlBaseInfoM 없음: " + e.Message);
            }
        }




        

        // ==========================================================
        // 2. 시공실적 처리 함수
        // ==========================================================
        public static void JsonDataArrangeResultInfo(string jsonTxt, Form1 form)
        {
            // ───────────────────────────────────────────────────
            // 1) 일반 시공실적 (intpPrfmncList)
            // ───────────────────────────────────────────────────
            try
            {
                // Both sections write five-column rows into form.sil_data: name, crtrYear, then
                // the Tot3, Tot5 and Tot10 amounts as decimals. Each section parses jsonTxt again
                // inside its own try, so a failure in the first list does not stop the second from
                // being read.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken intpPrfmncList = parsedJson["intpPrfmncList"];

                // A missing or JSON-null list is skipped. For a non-null token, foreach walks its
                // children, so an array yields its entries in order.
                if (intpPrfmncList != null && intpPrfmncList.Type != JTokenType.Null)
                {
                    // Entries are handled in array order, which matters because the first entry
                    // with a given name is the one kept.
                    foreach (var item in intpPrfmncList)
                    {
                        string intpNm = item["intpNm"]?.ToString() ?? "";
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";

                        // 실적 금액 변환 (문자열 → decimal)
                        string prfmncAmtTot3 = item["prfmncAmtTot3"]?.ToString() ?? "0";
                        // Thousands separators are stripped before parsing, e.g. "1,234,500"
                        // becomes 1234500. A missing field defaults to "0", and text that still
                        // fails to parse becomes 0 instead of throwing.
                        decimal slsIAmt = decimal.TryParse(prfmncAmtTot3.Replace(",", ""), out var val3) ? val3 : 0;

                        string prfmncAmtTot5 = item["prfmncAmtTot5"]?.ToString() ?? "0";
                        // This Tot5 amount is the one that decides below whether the row is kept
                        // at all.
                        decimal slsHAmt = decimal.TryParse(prfmncAmtTot5.Replace(",", ""), out var val5) ? val5 : 0;

                        string prfmncAmtTot10 = item["prfmncAmtTot10"]?.ToString() ?? "0";
                        decimal slsMAmt = decimal.TryParse(prfmncAmtTot10.Replace(",", ""), out var val10) ? val10 : 0;

                        // 특수문자 제거 및 '업' 추가
                        intpNm = RemoveSpecialChar(intpNm);
                        // Names are normalised before the duplicate check, so "토목 공사" and "토목공사"
                        // compare equal. AddUp then appends 업 only when the name contains none,
                        // e.g. "토목공사" becomes "토목공사업".
                        intpNm = AddUp(intpNm);

                        // 0원 블록 제거
                        if (slsHAmt > 0)
                        {
                            // Rows whose Tot5 amount is zero, negative or unparsable never reach
                            // this point. The scan compares column 0 of every existing row, so the
                            // first row with a name wins. A later item with the same name is
                            // dropped even when its amounts differ.
                            bool isDuplicated = false;
                            foreach (var existing in form.sil_data)
                            {
                                if (existing is List<object> existList && existList.Count > 0 && existList[0]?.ToString() == intpNm)
                                {
                                    isDuplicated = true;
                                    break;
                                }
                            }

                            if (!isDuplicated)
                            {
                                form.sil_data.Add(new List<object>
                            {
                                intpNm, crtrYear, slsIAmt, slsHAmt, slsMAmt
                            });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catching here instead of returning lets the detail-list section below still run.
                Debug.WriteLine("intpPrfmncList 없음: " + e.Message);
            }

            // ───────────────────────────────────────────────────
            // 2) 세부분야별 시공실적 (intpPrfmncMfldList)
            // ───────────────────────────────────────────────────
            try
            {
                // Detail rows take their name from intpMfldNm but land in the same sil_data list
                // with the same layout. A detail name equal to a general name after normalisation
                // is therefore dropped as a duplicate of the general row.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken intpPrfmncMfldList = parsedJson["intpPrfmncMfldList"];

                if (intpPrfmncMfldList != null && intpPrfmncMfldList.Type != JTokenType.Null)
                {
                    foreach (var item in intpPrfmncMfldList)
                    {
                        string intpNm = item["intpMfldNm"]?.ToString() ?? "";
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";

                        // 실적 금액 변환 (문자열 → decimal)
                        string prfmncAmtTot3 = item["prfmncAmtTot3"]?.ToString() ?? "0";
                        // Amounts are parsed exactly as in the first section: commas removed,
                        // missing or unparsable values become 0.
                        decimal slsIAmt = decimal.TryParse(prfmncAmtTot3.Replace(",", ""), out var val3) ? val3 : 0;

                        string prfmncAmtTot5 = item["prfmncAmtTot5"]?.ToString() ?? "0";
                        decimal slsHAmt = decimal.TryParse(prfmncAmtTot5.Replace(",", ""), out var val5) ? val5 : 0;

                        string prfmncAmtTot10 = item["prfmncAmtTot10"]?.ToString() ?? "0";
                        decimal slsMAmt = decimal.TryParse(prfmncAmtTot10.Replace(",", ""), out var val10) ? val10 : 0;

                        intpNm = RemoveSpecialChar(intpNm);
                        intpNm = AddUp(intpNm);

                        if (slsHAmt > 0)
                        {
                            bool isDuplicated = false;
                            foreach (var existing in form.sil_data)
                            {
                                if (existing is List<object> existList && existList.Count > 0 && existList[0]?.ToString() == intpNm)
                                {
                                    isDuplicated = true;
                                    break;
                                }
                            }

                            if (!isDuplicated)
                            {
                                form.sil_data.Add(new List<object>
                            {
                                intpNm, crtrYear, slsIAmt, slsHAmt, slsMAmt
                            });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("intpPrfmncMfldList 없음: " + e.Message);
            }
        }

        // ==========================================================
        // 3. 역량평가규모 처리 함수
        // ==========================================================
        public static void JsonDataArrangeAbilInfo(string jsonTxt, Form1 form)
        {
            // ───────────────────────────────────────────────────
            // 1) 일반 역량평가 (cnscAbltList)
            // ───────────────────────────────────────────────────
            try
            {
                // Five-column rows go to form.abl_data: name, crtrYear, licence value, amount and
                // a date. Duplicates are judged by the normalised name in column 0 alone, across
                // this section and the detail section below.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken cnscAbltList = parsedJson["cnscAbltList"];

                if (cnscAbltList != null && cnscAbltList.Type != JTokenType.Null)
                {
                    foreach (var item in cnscAbltList)
                    {
                        string intpNm = item["intpNm"]?.ToString() ?? "";
                        // ToObject<decimal?> gives null for a missing or JSON-null value. A value
                        // Json.NET cannot convert throws, which ends this section's loop at the
                        // catch while rows added before it remain.
                        decimal? cnscAbltEvlAmt = item["cnscAbltEvlAmt"]?.ToObject<decimal?>();
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        string intpLcnsRegNoVal = item["intpLcnsRegNoVal"]?.ToString() ?? "";
                        string lcnsAcqsYmd = item["lcnsAcqsYmd"]?.ToString() ?? "";

                        // PHP와 동일하게 특수문자 제거 및 "업" 추가
                        intpNm = RemoveSpecialChar(intpNm);
                        intpNm = AddUp(intpNm);

                        // Null and zero amounts are both skipped; unlike the sil_data sections, a
                        // negative amount passes this test.
                        if (cnscAbltEvlAmt != null && cnscAbltEvlAmt != 0)
                        {
                            bool isDuplicated = false;

                            // 중복 확인 (인덱스 0에 해당하는 값으로 비교)
                            foreach (var existing in form.abl_data)
                            {
                                if (existing is List<object> existList && existList.Count > 0)
                                {
                                    if (existList[0]?.ToString() == intpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }

                            // 중복이 없을 경우 리스트 추가
                            if (!isDuplicated)
                            {
                                // The amount is boxed from the nullable decimal and is never null
                                // here because of the check above.
                                form.abl_data.Add(new List<object>
                                {
                                    intpNm, // 공종명
                                    crtrYear, // 년도
                                    intpLcnsRegNoVal, // 면허번호
                                    cnscAbltEvlAmt, // 금액
                                    lcnsAcqsYmd, // 취득일자
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("cnscAbltList 없음: " + e.Message);
            }


            // ───────────────────────────────────────────────────
            // 2) 세부분야별 역량평가 (cnscAbltMfldList)
            // ───────────────────────────────────────────────────
            try
            {
                // Detail entries have no licence value, so column 2 is the empty string, and the
                // date column comes from intpMfldDsgnYmd instead of lcnsAcqsYmd. These rows share
                // abl_data and its name-only duplicate check with the general list, so the general
                // list processed first keeps a shared name.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken cnscAbltMfldList = parsedJson["cnscAbltMfldList"];
                if (cnscAbltMfldList != null && cnscAbltMfldList.Type != JTokenType.Null)
                {
                    foreach (var item in cnscAbltMfldList)
                    {
                        string intpNm = item["intpMfldNm"]?.ToString() ?? "";
                        decimal? cnscAbltEvlAmt = item["cnscAbltEvlAmt"]?.ToObject<decimal?>();
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        string intpLcnsRegNoVal = "";
                        string lcnsAcqsYmd = item["intpMfldDsgnYmd"]?.ToString() ?? "";

                        // PHP와 동일하게 특수문자 제거 및 "업" 추가
                        intpNm = RemoveSpecialChar(intpNm);
                        intpNm = AddUp(intpNm);

                        if (cnscAbltEvlAmt != null && cnscAbltEvlAmt != 0)
                        {
                            bool isDuplicated = false;
                            // 중복 확인 (인덱스 0에 해당하는 값으로 비교)
                            foreach (var existing in form.abl_data)
                            {
                                if (existing is List<object> existList && existList.Count > 0)
                                {
                                    if (existList[0]?.ToString() == intpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }

                            // 중복이 없을 경우 리스트 추가
                            if (!isDuplicated)
                            {
                                form.abl_data.Add(new List<object>
                                {
                                    intpNm, // 공종명
                                    crtrYear, // 년도
                                    intpLcnsRegNoVal, // 면허번호
                                    cnscAbltEvlAmt, // 금액
                                    lcnsAcqsYmd, // 취득일자
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("cnscAbltMfldList 없음: " + e.Message);
            }


        }

        /// <summary>
        /// Picks the base year that finance data must match: two years back before a cut-off month,
        /// one year back from it on. Names containing any of the three listed substrings use month
        /// 8 as the cut-off, all others month 7. With current year Y, July gives Y-2 for a listed
        /// name and Y-1 for any other; August gives Y-1 for both. An empty name, as passed when
        /// etpsInfo is absent, takes the second branch.
        /// </summary>
        public static string GetCustomYear(string asocNm)
        {
            // Reads the local clock, so two calls that straddle a month or year boundary can
            // return different years.
            DateTime today = DateTime.Now;
            int currentYear = today.Year;
            int result;

            if (asocNm.Contains("전기공사") || asocNm.Contains("소방시설") || asocNm.Contains("정보통신공사"))
            {
                result = (today.Month >= 8) ? (currentYear - 1) : (currentYear - 2);
            }
            else
            {
                result = (today.Month >= 7) ? (currentYear - 1) : (currentYear - 2);
            }
            return result.ToString();
        }

        // ==========================================================
        // 5. 재무정보 처리 함수
        // ==========================================================
        public static void JsonDataArrangeFinanceInfo(string jsonTxt, Form1 form)
        {
            // Stays empty if etpsInfo is missing or fails to parse, which sends GetCustomYear to
            // its month-7 branch. The early return below makes the whole method do nothing once a
            // finance row has been stored.
            string asocNm = "";

            // 이미 재무 정보가 있는 경우 중복 추가 방지
            if (form.finc_get_chk == 1)
                return;

            // ---------------------------
            // 1) etpsInfo 처리
            // ---------------------------
            try
            {
                // The identity fields are written even when no finance row ends up being added,
                // since the year check only guards the row below.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken etpsInfo = parsedJson["etpsInfo"];

                // A missing or JSON-null etpsInfo leaves all identity fields and asocNm as they
                // were.
                if (etpsInfo != null && etpsInfo.Type != JTokenType.Null)
                {
                    string bzmnRegNo = etpsInfo["bzmnRegNo"]?.ToString() ?? "";
                    // asocNm is both stored as form.association and passed to GetCustomYear, so it
                    // also decides which year's finance data is accepted.
                    asocNm = etpsInfo["asocNm"]?.ToString() ?? "";
                    string etpsNm = etpsInfo["etpsNm"]?.ToString() ?? "";
                    string rprsvNm = etpsInfo["rprsvNm"]?.ToString() ?? "";
                    string etpsFndnYmd = etpsInfo["etpsFndnYmd"]?.ToString() ?? "";
                    string asocMngEtpsIdnfNoVal = etpsInfo["asocMngEtpsIdnfNoVal"]?.ToString() ?? "";

                    form.businessNo = bzmnRegNo;
                    form.companyName = ConvertSpecialChar(etpsNm);
                    // ceoName is only filled when it equals the empty string, so a name from the
                    // basic-info methods takes priority; BsceoName is not touched here.
                    if (form.ceoName == "")
                    {
                        form.ceoName = ConvertSpecialChar(rprsvNm);
                    }
                    // The founding date and association fields are stored as read, without
                    // ConvertSpecialChar, unlike companyName and ceoName.
                    form.establishDate = etpsFndnYmd;
                    form.association = asocNm;
                    form.associationCode = asocMngEtpsIdnfNoVal;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("etpsInfo 없음: " + e.Message);
            }

            // 기준 연도 계산 (GetCustomYear 사용)
            string customYear = GetCustomYear(asocNm);

            // ---------------------------
            // 2) fnstInfo 처리
            // ---------------------------
            try
            {
                // fnstInfo is read as a single object, so at most one finance row can be added per
                // call.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken fnstInfo = parsedJson["fnstInfo"];

                if (fnstInfo != null && fnstInfo.Type != JTokenType.Null)
                {
                    string fnstCrtrYear = fnstInfo["fnstCrtrYear"]?.ToString() ?? "";
                    // ToObject<object> keeps each amount as the value Json.NET reads from the
                    // token, with null for a missing property, instead of forcing a number type.
                    // JoinRows later turns each value back into text.
                    object tdebtAAmt = fnstInfo["tdebtAAmt"]?.ToObject<object>();
                    object eqcpAAmt = fnstInfo["eqcpAAmt"]?.ToObject<object>();
                    object dnmcAsetBAmt = fnstInfo["dnmcAsetBAmt"]?.ToObject<object>();
                    object dnmcDebtBAmt = fnstInfo["dnmcDebtBAmt"]?.ToObject<object>();
                    object brwCAmt = fnstInfo["brwCAmt"]?.ToObject<object>();
                    object tasCAmt = fnstInfo["tasCAmt"]?.ToObject<object>();
                    object bsnsPftDAmt = fnstInfo["bsnsPftDAmt"]?.ToObject<object>();
                    object intrCostDAmt = fnstInfo["intrCostDAmt"]?.ToObject<object>();
                    object bsnsPftEAmt = fnstInfo["bsnsPftEAmt"]?.ToObject<object>();
                    object tslsEAmt = fnstInfo["tslsEAmt"]?.ToObject<object>();
                    object npftFAmt = fnstInfo["npftFAmt"]?.ToObject<object>();
                    object tslsFAmt = fnstInfo["tslsFAmt"]?.ToObject<object>();
                    object npftGAmt = fnstInfo["npftGAmt"]?.ToObject<object>();
                    object tasGAmt = fnstInfo["tasGAmt"]?.ToObject<object>();
                    object bsnsCashFlowHAmt = fnstInfo["bsnsCashFlowHAmt"]?.ToObject<object>();
                    object tasHAmt = fnstInfo["tasHAmt"]?.ToObject<object>();
                    object slsIAmt = fnstInfo["slsIAmt"]?.ToObject<object>();
                    object tasIAmt = fnstInfo["tasIAmt"]?.ToObject<object>();
                    object csrtTechDvlpInntJAmt = fnstInfo["csrtTechDvlpInntJAmt"]?.ToObject<object>();
                    object tcsJAmt = fnstInfo["tcsJAmt"]?.ToObject<object>();
                    object fixAsetLAmt = fnstInfo["fixAsetLAmt"]?.ToObject<object>();
                    object fixDebtLAmt = fnstInfo["fixDebtLAmt"]?.ToObject<object>();
                    object slsMAmt = fnstInfo["slsMAmt"]?.ToObject<object>();
                    object tcplsMAmt = fnstInfo["tcplsMAmt"]?.ToObject<object>();
                    object totlNvcsAmt = fnstInfo["totlNvcsAmt"]?.ToObject<object>();
                    object ntCplsAmt = fnstInfo["ntCplsAmt"]?.ToObject<object>();

                    // 기준연도와 일치하는 경우에만 리스트에 추가
                    if (fnstCrtrYear == customYear)
                    {
                        // The year must equal customYear as text, e.g. a fnstCrtrYear of Y matches
                        // only when GetCustomYear also returns Y. Setting finc_get_chk makes every
                        // later call return at the top, so the first matching response gives the
                        // only finance row. A non-matching year leaves the flag at 0, so later
                        // responses still get a chance.
                        form.finc_get_chk = 1;
                        // The row holds the year followed by twenty amounts in this order.
                        // JoinRows sends them in the same column order, so reordering changes what
                        // the receiver finds in each position.
                        form.finc_data.Add(new List<object>
                        {
                            fnstCrtrYear,
                            tdebtAAmt,
                            eqcpAAmt,
                            dnmcAsetBAmt,
                            dnmcDebtBAmt,
                            brwCAmt,
                            tasCAmt,
                            bsnsPftDAmt,
                            intrCostDAmt,
                            bsnsPftEAmt,
                            tslsEAmt,
                            npftFAmt,
                            tslsFAmt,
                            npftGAmt,
                            tasGAmt,
                            bsnsCashFlowHAmt,
                            tasHAmt,
                            slsIAmt,
                            tasIAmt,
                            csrtTechDvlpInntJAmt,
                            tcsJAmt
                        });
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("fnstInfo 없음: " + e.Message);
            }
        }

        // ==========================================================
        // 6. 전기공사업법 처리 함수
        // ==========================================================
        public static void JsonDataArrangeCertInfo(string jsonTxt, Form1 form)
        {
            // Once any cert row has been added, later calls return here without parsing anything.
            if (form.cert_get_chk == 1)
                return;

            try
            {
                // Six-column rows go to form.cert_data, keyed for duplicates by etpsCertTyCd in
                // column 0 alone. Two entries of the same type with different validity periods
                // therefore keep only the first.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken dlSmcoCertL = parsedJson["dlSmcoCertL"];

                // A missing or JSON-null list leaves cert_get_chk at 0, so a later response can
                // still supply cert data.
                if (dlSmcoCertL != null && dlSmcoCertL.Type != JTokenType.Null)
                {
                    foreach (var item in dlSmcoCertL)
                    {
                        string etpsCertTyCd = item["etpsCertTyCd"]?.ToString() ?? "";
                        string etpsCertTyNm = item["etpsCertTyNm"]?.ToString() ?? "";
                        string bzmnRegNo = item["bzmnRegNo"]?.ToString() ?? "";
                        string grpNm = item["grpNm"]?.ToString() ?? "";
                        string certVldBgngYmd = item["certVldBgngYmd"]?.ToString() ?? "";
                        string certVldExpryYmd = item["certVldExpryYmd"]?.ToString() ?? "";

                        // 중복 여부 확인: form.cert_data에 동일한 etpsCertTyCd 값이 있는지 검사
                        bool isDuplicate = false;
                        foreach (var existing in form.cert_data)
                        {
                            if (existing is List<object> list && list.Count > 0)
                            {
                                if (list[0]?.ToString() == etpsCertTyCd)
                                {
                                    isDuplicate = true;
                                    break;
                                }
                            }
                        }

                        // 중복이 없을 경우에만 리스트에 추가
                        if (!isDuplicate)
                        {
                            // Column 0 must stay etpsCertTyCd, because it is the only column the
                            // duplicate check reads.
                            form.cert_data.Add(new List<object>
                    {
                        etpsCertTyCd,
                        etpsCertTyNm,
                        bzmnRegNo,
                        grpNm,
                        certVldBgngYmd,
                        certVldExpryYmd
                    });
                            // The flag is set inside the loop but only checked at method entry, so
                            // the remaining items of this same response are still processed.
                            form.cert_get_chk = 1;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("dlSmcoCertL 없음: " + e.Message);
            }
        }

        // ==========================================================
        // 7. 건설공사공동수급협정등급 처리 함수
        // ==========================================================
        public static void JsonDataArrangeTrustInfo(string jsonTxt, Form1 form)
        {
            try
            {
                // Expects result to be a list of objects, whereas JsonDataArrangeBasicInfoNew
                // reads a result key as a single object, so the two methods fit different
                // responses. If result is an object, iterating it yields properties whose string
                // indexing throws, and the catch ends the method.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken result = parsedJson["result"];

                if (result != null && result.Type != JTokenType.Null)
                {
                    foreach (JToken item in result)
                    {
                        string evlGrdVal = item["evlGrdVal"]?.ToString() ?? "";
                        string vldTermYmd = item["vldTermYmd"]?.ToString() ?? "";
                        string grdEvlYmd = item["grdEvlYmd"]?.ToString() ?? "";
                        string asocLinkSysNo = item["asocLinkSysNo"]?.ToString() ?? "";
                        string critEvlTyNm = item["critEvlTyNm"]?.ToString() ?? "";

                        // 중복 체크: form.trust_data에 이미 동일한 evlGrdVal, vldTermYmd, critEvlTyNm 값이 있는지 확인
                        bool isDuplicated = false;
                        foreach (var existing in form.trust_data)
                        {
                            // Count > 4 guarantees index 4 exists. A row counts as a duplicate
                            // only when evlGrdVal, vldTermYmd and critEvlTyNm all match, so the
                            // same grade under another critEvlTyNm is kept.
                            if (existing is List<object> existList && existList.Count > 4)
                            {
                                if (existList[0]?.ToString() == evlGrdVal &&
                                    existList[1]?.ToString() == vldTermYmd &&
                                    existList[4]?.ToString() == critEvlTyNm)
                                {
                                    isDuplicated = true;
                                    break;
                                }
                            }
                        }

                        if (!isDuplicated)
                        {
                            // Keep this column order: the duplicate check above reads positions 0,
                            // 1 and 4.
                            form.trust_data.Add(new List<object>
                    {
                        evlGrdVal,
                        vldTermYmd,
                        grdEvlYmd,
                        asocLinkSysNo,
                        critEvlTyNm
                    });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("trust result 없음: " + e.Message);
            }
        }

        // ==========================================================
        // 8. 상호시장 처리 함수
        // ==========================================================
        public static void JsonDataArrangeSanghoInfo(string jsonTxt, Form1 form)
        {
            // ───────────────────────────────────────────────────
            // 1) 1단계 (mtmkAdvcPrfmncAmtList)
            // ───────────────────────────────────────────────────    
            try
            {
                // All five sections feed form.sanho_data with the same eight-column layout: two
                // names, crtrYear, the three sums as read, and two flag strings that each section
                // sets to its own constants. Duplicates are judged on columns 0 and 1 across every
                // section, so the section that runs first keeps a shared pair. Each section parses
                // jsonTxt again inside its own try, so one failing list does not block the rest.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken mtmkAdvcPrfmncAmtList = parsedJson["mtmkAdvcPrfmncAmtList"];

                // A missing or JSON-null list is skipped and the next section still runs.
                if (mtmkAdvcPrfmncAmtList != null && mtmkAdvcPrfmncAmtList.Type != JTokenType.Null)
                {
                    foreach (var item in mtmkAdvcPrfmncAmtList)
                    {
                        // 업역명 처리 (특수문자 제거 및 "업" 추가)
                        string intpNm = RemoveSpecialChar(item["intpNm"]?.ToString() ?? "");
                        intpNm = AddUp(intpNm);

                        // 미래시장 공종명 처리 (특수문자 제거 및 "업" 추가)
                        string mtmkPrmsIntpNm = RemoveSpecialChar(item["mtmkPrmsIntpNm"]?.ToString() ?? "");
                        mtmkPrmsIntpNm = AddUp(mtmkPrmsIntpNm);

                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        // The three sums are kept as raw values, not parsed numbers, so the posted
                        // text keeps whatever form the JSON gave them.
                        object trygPrfmncAmtSum = item["trygPrfmncAmtSum"]?.ToObject<object>();
                        object fvygPrfmncAmtSum = item["fvygPrfmncAmtSum"]?.ToObject<object>();
                        object tnygPrfmncAmtSum = item["tnygPrfmncAmtSum"]?.ToObject<object>();

                        // Sections 1 and 2 put "0" and "0" in the last two columns, sections 3 and
                        // 4 put "1" and "0", and section 5 puts "1" and "1".
                        string mstchIntrYear = "0";
                        string netPrscEvlScrVal = "0";

                        // 실적금액 처리: decimal 변환 후 0보다 큰 경우만 처리
                        decimal amt;
                        // The return value is ignored. A null sum passes null to TryParse, which
                        // fails and leaves amt at 0, and unparsable text does the same, so such
                        // rows are skipped like zero or negative ones. Only tnygPrfmncAmtSum
                        // decides; the other two sums may be zero.
                        decimal.TryParse(tnygPrfmncAmtSum?.ToString(), out amt);
                        if (amt > 0)
                        {
                            bool isDuplicated = false;

                            // 중복 여부 확인 (인덱스 0과 1에 해당하는 값으로 중복 체크)
                            foreach (var existingItem in form.sanho_data)
                            {
                                if (existingItem is List<object> existList && existList.Count > 1)
                                {
                                    // Both names must match, so one intpNm can appear with several
                                    // different mtmkPrmsIntpNm values.
                                    if (existList[0]?.ToString() == intpNm && existList[1]?.ToString() == mtmkPrmsIntpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }

                            if (!isDuplicated)
                            {
                                // Keep this order: the duplicate checks of all five sections read
                                // columns 0 and 1.
                                form.sanho_data.Add(new List<object>
                    {
                        intpNm,
                        mtmkPrmsIntpNm,
                        crtrYear,
                        trygPrfmncAmtSum, // 시평 업역별 금액
                        fvygPrfmncAmtSum, // 최근 5년간 업역별 평균금액
                        tnygPrfmncAmtSum, // 최근 10년간 업역별 평균금액
                        mstchIntrYear, // 미래실적 적용기간
                        netPrscEvlScrVal // 발주기관별 가감점
                    });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("mtmkAdvcPrfmncAmtList 없음: " + e.Message);
            }

            // ───────────────────────────────────────────────────
            // 2) 세부분야 (mtmkAdvcPrfmncAmtMfldList)
            // ───────────────────────────────────────────────────
            try
            {
                // The second name comes from mtmkPrmsIntpMfldNm; otherwise this section is handled
                // like the one above, including the "0" flags.
                var parsedJson = JObject.Parse(jsonTxt);
                JToken mtmkAdvcPrfmncAmtMfldList = parsedJson["mtmkAdvcPrfmncAmtMfldList"];

                if (mtmkAdvcPrfmncAmtMfldList != null && mtmkAdvcPrfmncAmtMfldList.Type != JTokenType.Null)
                {
                    foreach (var item in mtmkAdvcPrfmncAmtMfldList)
                    {
                        string intpNm = RemoveSpecialChar(item["intpNm"]?.ToString() ?? "");
                        intpNm = AddUp(intpNm);
                        string mtmkPrmsIntpNm = RemoveSpecialChar(item["mtmkPrmsIntpMfldNm"]?.ToString() ?? "");
                        mtmkPrmsIntpNm = AddUp(mtmkPrmsIntpNm);
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        object trygPrfmncAmtSum = item["trygPrfmncAmtSum"]?.ToObject<object>();
                        object fvygPrfmncAmtSum = item["fvygPrfmncAmtSum"]?.ToObject<object>();
                        object tnygPrfmncAmtSum = item["tnygPrfmncAmtSum"]?.ToObject<object>();
                        string mstchIntrYear = "0";
                        string netPrscEvlScrVal = "0";

                        decimal amt;
                        decimal.TryParse(tnygPrfmncAmtSum?.ToString(), out amt);
                        if (amt > 0)
                        {
                            bool isDuplicated = false;
                            foreach (var existingItem in form.sanho_data)
                            {
                                if (existingItem is List<object> existList && existList.Count > 1)
                                {
                                    if (existList[0]?.ToString() == intpNm && existList[1]?.ToString() == mtmkPrmsIntpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }

                            if (!isDuplicated)
                            {
                                form.sanho_data.Add(new List<object>
                    {
                        intpNm,
                        mtmkPrmsIntpNm,
                        crtrYear,
                        trygPrfmncAmtSum,
                        fvygPrfmncAmtSum,
                        tnygPrfmncAmtSum,
                        mstchIntrYear,
                        netPrscEvlScrVal
                    });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("mtmkAdvcPrfmncAmtMfldList 없음: " + e.Message);
            }
            // ───────────────────────────────────────────────────
            // 3) 24년 12월 1일  개편 이후  (mtmkAdvcPrfmncAmtAfterList)
            // ───────────────────────────────────────────────────
            try
            {
                var parsedJson = JObject.Parse(jsonTxt);
                var mtmkAdvcPrfmncAmtAfterList = parsedJson["mtmkAdvcPrfmncAmtAfterList"];
                if (mtmkAdvcPrfmncAmtAfterList != null && mtmkAdvcPrfmncAmtAfterList.Type != JTokenType.Null)
                {
                    foreach (var item in mtmkAdvcPrfmncAmtAfterList)
                    {
                        // Column 0 is the same fixed name for every row here and, unlike the other
                        // sections, does not go through AddUp, so no 업 is appended. Rows from this
                        // list therefore collapse to one per mtmkPrmsIntpNm, and they never match
                        // an item-derived "종합" that AddUp turned into "종합업".
                        string intpNm = RemoveSpecialChar("종합");
                        string mtmkPrmsIntpNm = RemoveSpecialChar(item["mtmkPrmsIntpNm"]?.ToString() ?? "");
                        mtmkPrmsIntpNm = AddUp(mtmkPrmsIntpNm);
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        var trygPrfmncAmtSum = item["trygPrfmncAmtSum"]?.ToObject<object>();
                        var fvygPrfmncAmtSum = item["fvygPrfmncAmtSum"]?.ToObject<object>();
                        var tnygPrfmncAmtSum = item["tnygPrfmncAmtSum"]?.ToObject<object>();
                        string mstchIntrYear = "1";
                        string netPrscEvlScrVal = "0";

                        decimal amt;
                        decimal.TryParse(tnygPrfmncAmtSum?.ToString(), out amt);
                        if (amt > 0)
                        {
                            bool isDuplicated = false;
                            foreach (var existingItem in form.sanho_data)
                            {
                                if (existingItem is List<object> existList && existList.Count > 1)
                                {
                                    if (existList[0]?.ToString() == intpNm && existList[1]?.ToString() == mtmkPrmsIntpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }
                            if (!isDuplicated)
                            {
                                form.sanho_data.Add(new List<object>
                    {
                        intpNm,
                        mtmkPrmsIntpNm,
                        crtrYear,
                        trygPrfmncAmtSum,
                        fvygPrfmncAmtSum,
                        tnygPrfmncAmtSum,
                        mstchIntrYear,
                        netPrscEvlScrVal
                    });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("mtmkAdvcPrfmncAmtAfterList 없음: " + e.Message);
            }

            // ───────────────────────────────────────────────────
            // 4) 21년 7월 1일  개편 이전  (mtmkAdvcPrfmncAmtBeforeList)
            // ───────────────────────────────────────────────────
            try
            {
                var parsedJson = JObject.Parse(jsonTxt);
                var mtmkAdvcPrfmncAmtBeforeList = parsedJson["mtmkAdvcPrfmncAmtBeforeList"];
                if (mtmkAdvcPrfmncAmtBeforeList != null && mtmkAdvcPrfmncAmtBeforeList.Type != JTokenType.Null)
                {
                    foreach (var item in mtmkAdvcPrfmncAmtBeforeList)
                    {
                        // Handled like section 1 apart from the "1" in column 6. Because the check
                        // runs against rows from sections 1 to 3, a name pair already seen there
                        // is dropped here.
                        string intpNm = RemoveSpecialChar(item["intpNm"]?.ToString() ?? "");
                        intpNm = AddUp(intpNm);
                        string mtmkPrmsIntpNm = RemoveSpecialChar(item["mtmkPrmsIntpNm"]?.ToString() ?? "");
                        mtmkPrmsIntpNm = AddUp(mtmkPrmsIntpNm);
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        var trygPrfmncAmtSum = item["trygPrfmncAmtSum"]?.ToObject<object>();
                        var fvygPrfmncAmtSum = item["fvygPrfmncAmtSum"]?.ToObject<object>();
                        var tnygPrfmncAmtSum = item["tnygPrfmncAmtSum"]?.ToObject<object>();
                        string mstchIntrYear = "1";
                        string netPrscEvlScrVal = "0";

                        decimal amt;
                        decimal.TryParse(tnygPrfmncAmtSum?.ToString(), out amt);
                        if (amt > 0)
                        {
                            bool isDuplicated = false;
                            foreach (var existingItem in form.sanho_data)
                            {
                                if (existingItem is List<object> existList && existList.Count > 1)
                                {
                                    if (existList[0]?.ToString() == intpNm && existList[1]?.ToString() == mtmkPrmsIntpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }
                            if (!isDuplicated)
                            {
                                form.sanho_data.Add(new List<object>
                    {
                        intpNm,
                        mtmkPrmsIntpNm,
                        crtrYear,
                        trygPrfmncAmtSum,
                        fvygPrfmncAmtSum,
                        tnygPrfmncAmtSum,
                        mstchIntrYear,
                        netPrscEvlScrVal
                    });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("mtmkAdvcPrfmncAmtBeforeList 없음: " + e.Message);
            }

            // ───────────────────────────────────────────────────
            // 5) 21년 6월 30일  개편 이전 세부공종  (mtmkAdvcPrfmncAmtMfldBeforeList)
            // ───────────────────────────────────────────────────
            try
            {
                var parsedJson = JObject.Parse(jsonTxt);
                var mtmkAdvcPrfmncAmtMfldBeforeList = parsedJson["mtmkAdvcPrfmncAmtMfldBeforeList"];
                if (mtmkAdvcPrfmncAmtMfldBeforeList != null && mtmkAdvcPrfmncAmtMfldBeforeList.Type != JTokenType.Null)
                {
                    foreach (var item in mtmkAdvcPrfmncAmtMfldBeforeList)
                    {
                        // Column 0 comes from intpMfldNm instead of intpNm, and this is the only
                        // section that writes "1" to the last column.
                        string intpNm = RemoveSpecialChar(item["intpMfldNm"]?.ToString() ?? "");
                        intpNm = AddUp(intpNm);
                        string mtmkPrmsIntpNm = RemoveSpecialChar(item["mtmkPrmsIntpNm"]?.ToString() ?? "");
                        mtmkPrmsIntpNm = AddUp(mtmkPrmsIntpNm);
                        string crtrYear = item["crtrYear"]?.ToString() ?? "";
                        var trygPrfmncAmtSum = item["trygPrfmncAmtSum"]?.ToObject<object>();
                        var fvygPrfmncAmtSum = item["fvygPrfmncAmtSum"]?.ToObject<object>();
                        var tnygPrfmncAmtSum = item["tnygPrfmncAmtSum"]?.ToObject<object>();
                        string mstchIntrYear = "1";
                        string netPrscEvlScrVal = "1";

                        decimal amt;
                        decimal.TryParse(tnygPrfmncAmtSum?.ToString(), out amt);
                        if (amt > 0)
                        {
                            bool isDuplicated = false;
                            foreach (var existingItem in form.sanho_data)
                            {
                                if (existingItem is List<object> existList && existList.Count > 1)
                                {
                                    if (existList[0]?.ToString() == intpNm && existList[1]?.ToString() == mtmkPrmsIntpNm)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }
                            if (!isDuplicated)
                            {
                                form.sanho_data.Add(new List<object>
                    {
                        intpNm,
                        mtmkPrmsIntpNm,
                        crtrYear,
                        trygPrfmncAmtSum,
                        fvygPrfmncAmtSum,
                        tnygPrfmncAmtSum,
                        mstchIntrYear,
                        netPrscEvlScrVal
                    });
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("mtmkAdvcPrfmncAmtMfldBeforeList 없음: " + e.Message);
            }
        }

        // ==========================================================
        // 9. 신인도 처리 함수
        // ==========================================================
        public static void JsonDataArrangeSininInfo(string jsonTxt, Form1 form)
        {
            try
            {
                // Scans every top-level property whose name starts with "result", ends with "L"
                // and holds an array, e.g. resultL or resultAbcL. Other properties, and matching
                // names that hold a non-array, are ignored.
                JObject root = JObject.Parse(jsonTxt);
                // 최상위 프로퍼티를 순환하며 "result"로 시작하고 "L"로 끝나는 배열 탐색
                foreach (JProperty prop in root.Properties())
                {
                    // The pattern test and the array check together mean an object-valued
                    // "resultL" is skipped silently instead of throwing.
                    if (prop.Name.StartsWith("result") && prop.Name.EndsWith("L") && prop.Value is JArray resultArray)
                    {
                        foreach (JToken resultItem in resultArray)
                        {
                            // Non-object entries such as numbers or nested arrays are skipped
                            // instead of failing the loop.
                            JObject item = resultItem as JObject;
                            if (item == null)
                                continue;

                            // 특수문자 제거 처리
                            string lcrtTyNm = RemoveSpecialChar(item["lcrtTyNm"]?.ToString() ?? "");
                            // Like lcrtTyNm, this name only loses dots and spaces and gets no
                            // AddUp, so it is compared as written apart from those characters.
                            string cdrtSeNm = RemoveSpecialChar(item["cdrtSeNm"]?.ToString() ?? "");
                            string bzmnRegNo = item["bzmnRegNo"]?.ToString() ?? "";
                            string crtrYmd = item["crtrYmd"]?.ToString() ?? "";
                            string vldTermYmd = item["vldTermYmd"]?.ToString() ?? "";
                            string cdrtGrdVal = item["cdrtGrdVal"]?.ToString() ?? "";
                            object cdrtGrdGrde = item["cdrtGrdGrde"]?.ToObject<object>();

                            // cdrtPritmVal00으로 시작하는 프로퍼티 값들을 추출
                            List<object> pritmValues = new List<object>();
                            // Every property whose name starts with cdrtPritmVal00 is collected in
                            // the order it appears in the JSON, so rows can differ in length. A
                            // row has seven fixed columns plus one per such property, e.g. two
                            // such properties give a nine-column row.
                            foreach (JProperty subProp in item.Properties())
                            {
                                if (subProp.Name.StartsWith("cdrtPritmVal00"))
                                {
                                    pritmValues.Add(subProp.Value.ToObject<object>());
                                }
                            }

                            // form.sinin_data에 이미 동일한 lcrtTyNm, cdrtSeNm, vldTermYmd 값이 존재하는지 확인
                            bool isDuplicated = false;
                            foreach (var existing in form.sinin_data)
                            {
                                // Columns 0, 1 and 4 are read, so a row is a duplicate only when
                                // both names and vldTermYmd all match.
                                if (existing is List<object> existList && existList.Count > 4)
                                {
                                    if (existList[0]?.ToString() == lcrtTyNm &&
                                        existList[1]?.ToString() == cdrtSeNm &&
                                        existList[4]?.ToString() == vldTermYmd)
                                    {
                                        isDuplicated = true;
                                        break;
                                    }
                                }
                            }

                            // The new row is built only after the check, so the collected
                            // pritmValues of a duplicate are simply discarded.
                            if (!isDuplicated)
                            {
                                // 기본 리스트 구성 후, 추출한 cdrtPritmVal00 값들을 추가
                                List<object> sininItem = new List<object>
                    {
                        lcrtTyNm,   // 제재유형명
                        cdrtSeNm,   // 인증서구분명
                        bzmnRegNo,  // 사업자등록번호
                        crtrYmd,    // 기준일자
                        vldTermYmd, // 유효기간
                        cdrtGrdVal, // 인증서등급값
                        cdrtGrdGrde // 인증서등급
                    };
                                sininItem.AddRange(pritmValues);
                                form.sinin_data.Add(sininItem);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("sinin result 없음: " + e.Message);
            }
        }

        /// <summary>
        /// Flattens all seven lists with JoinRows, which skips entries that are not
        /// List&lt;object&gt;. It posts them with the scalar company fields as one form body and
        /// stores the reply in form.final_msg. The main post is outside any try, so network errors
        /// from it propagate to the caller; only the follow-up posts are guarded.
        /// </summary>
        public static async Task ArrDataToSendDataFormatMakeAsync(Form1 form)
        {
            // sil_data, abl_data 등은 리스트로 되어 있으므로, join을 통해 문자열로 변환
            string sil_data_str = JoinRows(form.sil_data);
            string abl_data_str = JoinRows(form.abl_data);
            string finc_data_str = JoinRows(form.finc_data);
            string cert_data_str = JoinRows(form.cert_data);
            string trust_data_str = JoinRows(form.trust_data);
            string sanho_data_str = JoinRows(form.sanho_data);
            string sinin_data_str = JoinRows(form.sinin_data);

            // PHP의 데이터 문자셋을 EUC-KR로 처리 (필요시 적용)
            Encoding euckr = Encoding.GetEncoding("euc-kr");

            // 전송할 데이터 딕셔너리 구성
            Dictionary<string, string> dict = new Dictionary<string, string>
    {
        { "businessnumber", form.businessNo },
        { "companyName", form.companyName },
        { "ceoName", form.ceoName },
        { "establishDate", form.establishDate },
        { "association", form.association },
        { "associationCode", form.associationCode },
        { "companyAddr1", form.companyAddr1 },
        { "companyAddr2", form.companyAddr2 },
        { "telNo", form.telNo },
        { "faxNo", form.faxNo },
        { "sil_data_str", sil_data_str },
        { "abl_data_str", abl_data_str },
        { "finc_data_str", finc_data_str },
        { "cert_data_str", cert_data_str },
        { "trust_data_str", trust_data_str },
        { "sanho_data_str", sanho_data_str },
        { "sinin_data_str", sinin_data_str }
    };

            // x-www-form-urlencoded 형식의 문자열 생성 (EUC-KR 인코딩 적용)
            StringBuilder formSb = new StringBuilder();
            // Each key and value is percent-encoded from its EUC-KR bytes, so the joined text is
            // plain ASCII. A null value encodes to null, which Append treats as empty, e.g. a null
            // faxNo is sent as "faxNo=".
            foreach (var kv in dict)
            {
                // The separator goes before every pair except the first, so the body never starts
                // or ends with &.
                if (formSb.Length > 0)
                    formSb.Append("&");
                formSb.Append(HttpUtility.UrlEncode(kv.Key, euckr));
                formSb.Append("=");
                formSb.Append(HttpUtility.UrlEncode(kv.Value, euckr));
            }

            // ByteArrayContent를 사용하여 EUC-KR로 인코딩된 바이트로 POST 요청 수행
            ByteArrayContent content = new ByteArrayContent(euckr.GetBytes(formSb.ToString()));
            // No charset parameter is sent, so the receiver has to decode the percent-escapes as
            // EUC-KR on its own.
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");

            // A new HttpClient is created for this call and disposed at the end of the block,
            // after the follow-up posts as well.
            using (HttpClient httpClient = new HttpClient())
            {
                // 메인 전송
                var response = await httpClient.PostAsync("http://data.example/g2b_comp/user_g2bdata_input_py.php", content);
                // The body is read whatever the status code, since PostAsync does not throw on
                // error statuses, so an error page's text would also land in final_msg.
                string responseText = await response.Content.ReadAsStringAsync();
                Debug.WriteLine("CompDATAPROCESS:" + responseText);

                // final_msg is set before the follow-up posts, so it holds the main reply even
                // when those fail.
                form.final_msg = responseText;

                // ';' 포함 시 신인도 변환 추가 전송
                if (!responseText.Contains("ERROR") && responseText.Contains(";"))
                {
                    // Follow-ups run only when the reply contains a semicolon and not the text
                    // ERROR. For a reply like "17;ok;A", field 0 gives RSUid "17" and field 2
                    // gives RSGubun "A".
                    try
                    {
                        string[] SND_data_arr = responseText.Split(';');
                        string RSUid = SND_data_arr.Length > 0 ? SND_data_arr[0] : "";
                        // Fewer than three fields, or an empty first or third field, skips the
                        // follow-ups; any fields after the third are ignored.
                        string RSGubun = SND_data_arr.Length > 2 ? SND_data_arr[2] : "";

                        if (!string.IsNullOrEmpty(RSUid) && !string.IsNullOrEmpty(RSGubun))
                        {
                            // postdata2도 EUC-KR 인코딩 적용
                            Dictionary<string, string> postdata2 = new Dictionary<string, string>
                    {
                        { "RSUid", RSUid },
                        { "RSGubun", RSGubun }
                    };

                            string[] urls = new string[]
                            {
                        "http://data.example/g2b_comp/freeway_sinindo_convert.php",
                        "http://data.example/g2b_comp/sujawon_sinindo_convert.php",
                        "http://data.example/g2b_comp/lh_sinindo_convert.php",
                        "http://data.example/g2b_comp/korail_sinindo_convert.php"
                            };

                            // The four endpoints are posted one after another with the same two
                            // fields. Each response is awaited but discarded, and an exception
                            // from any post lands in the catch, skipping the ones after it.
                            foreach (string url in urls)
                            {
                                // The body is rebuilt for each endpoint so every request gets its
                                // own ByteArrayContent; the text is identical each time.
                                StringBuilder postSb = new StringBuilder();
                                foreach (var kv in postdata2)
                                {
                                    if (postSb.Length > 0)
                                        postSb.Append("&");
                                    postSb.Append(HttpUtility.UrlEncode(kv.Key, euckr));
                                    postSb.Append("=");
                                    postSb.Append(HttpUtility.UrlEncode(kv.Value, euckr));
                                }
                                ByteArrayContent content2 = new ByteArrayContent(euckr.GetBytes(postSb.ToString()));
                                content2.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");

                                await httpClient.PostAsync(url, content2);
                            }
                        }
                    }
                    catch
                    {
                        // Failures here are only logged; final_msg still holds the main reply.
                        Debug.WriteLine("SinConvertERROR");
                    }
                }
            }
        }



        // ==========================================================
        //  데이터 전송함수 JSON 버전
        // ==========================================================
        public static async Task JsonDataSendAsync(Form1 form)
        {
            // Posts the four raw text fields plus a business number as one EUC-KR form body to a
            // separate endpoint. The reply is only written to Debug output and nothing on the form
            // changes. Network errors propagate to the caller.
            string sendUrl = "http://data.example/g2b_comp/user_g2bdata_json_input_py.php";

            // JSON 문자열 직렬화 후 이스케이프 문자 변환
            string data1 = JsonConvert.SerializeObject(form.g2b_data1_txt);
            string data2 = JsonConvert.SerializeObject(form.g2b_data2_txt);
            string data3 = JsonConvert.SerializeObject(form.g2b_data3_txt);
            string data4 = JsonConvert.SerializeObject(form.g2b_data4_txt);

            data1 = Regex.Unescape(data1);
            data2 = Regex.Unescape(data2);
            data3 = Regex.Unescape(data3);
            data4 = Regex.Unescape(data4);

            // 추가 데이터 (BsCeoName) data4 맨뒤 다시 추가해주기!!
            data4 = data4+ "<BsCeoName>" + form.BsceoName;

            // 전송할 데이터를 Dictionary에 담고 EUC-KR로 인코딩하여 폼 데이터 형식으로 준비합니다.
            Encoding euckr = Encoding.GetEncoding("euc-kr");
            // The first value comes from form.bzmnRegNo, not the form.businessNo that the arrange
            // methods fill. data4 already ends with the "<BsCeoName>" marker and BsceoName,
            // appended after unescaping so the name itself skips that step; an empty BsceoName
            // still leaves the marker.
            var dict = new Dictionary<string, string>
    {
        { "BusunessNO", form.bzmnRegNo },
        { "g2b_data1_txt", data1 },
        { "g2b_data2_txt", data2 },
        { "g2b_data3_txt", data3 },
        { "g2b_data4_txt", data4 }
    };

            // x-www-form-urlencoded 형식의 문자열 생성 (EUC-KR 인코딩 적용)
            StringBuilder sb = new StringBuilder();
            // Uses the same encoding as ArrDataToSendDataFormatMakeAsync: EUC-KR percent-escapes
            // joined with & and =, with a null value contributing nothing after its =.
            foreach (var kv in dict)
            {
                if (sb.Length > 0)
                    sb.Append("&");
                sb.Append(HttpUtility.UrlEncode(kv.Key, euckr));
                sb.Append("=");
                sb.Append(HttpUtility.UrlEncode(kv.Value, euckr));
            }

            // The encoded text is ASCII, so GetBytes gives one byte per character.
            ByteArrayContent content = new ByteArrayContent(euckr.GetBytes(sb.ToString()));
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");

            using (HttpClient httpClient = new HttpClient())
            {
                // The status code is not checked; the reply text is only logged.
                var response = await httpClient.PostAsync(sendUrl, content);
                string result = await response.Content.ReadAsStringAsync();
                Debug.WriteLine("json_send:" + result);
                Debug.WriteLine("데이터 전송 완료");
            }
        }


        // ==========================================================
        // 유틸리티 함수들
        // ==========================================================

        public static string RemoveSpecialChar(string txt)
        {
            // Removes two middle-dot characters and ordinary spaces only; tabs and other
            // whitespace stay. Null and empty both give "", and e.g. "건축 ㆍ 토목" becomes "건축토목".
            if (string.IsNullOrEmpty(txt))
                return "";

            // "ㆍ" 제거
            txt = txt.Replace("ㆍ", "");
            // "·" 제거
            txt = txt.Replace("·", "");
            // 공백 제거
            txt = txt.Replace(" ", "");
            return txt;
        }

        public static string AddUp(string txt)
        {
            // A null or empty name becomes just "업", so every nameless entry normalises to the
            // same key and the duplicate checks keep only the first. Contains is used rather than
            // EndsWith, so 업 anywhere in the name suppresses the suffix: "건축업무" stays as it is,
            // while "토목" becomes "토목업".
            if (string.IsNullOrEmpty(txt))
                return "업";

            if (!txt.Contains("업"))
                txt = txt + "업";

            return txt;
        }

        public static string ConvertSpecialChar(string input)
        {
            if (string.IsNullOrEmpty(input))
                return "";

            // 유니코드 이스케이프 해제(Regex.Unescape)와 HTML 엔티티 디코딩(WebUtility.HtmlDecode)을 적용합니다.
            string unescaped = Regex.Unescape(input);
            return WebUtility.HtmlDecode(unescaped);
        }

        /// <summary>
        /// Joins each row's cells with "&lt;col&gt;" and follows every row, including the last,
        /// with "&lt;row&gt;"; entries that are not List&lt;object&gt; are skipped. A null cell
        /// becomes empty text and other cells use their ToString. For example, rows ["A","x",5] and
        /// ["B","",0] give
        /// "A&lt;col&gt;x&lt;col&gt;5&lt;row&gt;B&lt;col&gt;&lt;col&gt;0&lt;row&gt;", and an empty
        /// list gives "".
        /// </summary>
        internal static string JoinRows(List<object> data)
        {
            // List<object>인 원소의 하위 원소들을 "<col>"로 연결하고,
            // 각 행은 "<row>"로 구분하여 최종 문자열을 생성합니다.
            StringBuilder sb = new StringBuilder();
            foreach (var item in data)
            {
                if (item is List<object> innerList)
                    sb.Append(string.Join("<col>", innerList)).Append("<row>");
            }
            return sb.ToString();
        }

    }
}
