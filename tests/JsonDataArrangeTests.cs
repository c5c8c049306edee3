/*
 * Unit tests for the JsonDataArrange parsers. Each test passes single-quoted JSON and a new Form1
 * to one parser, then checks the form's public fields or its row lists. Rows are compared as
 * pipe-joined strings built by Row, so column order, dropped rows and empty cells are all part of
 * each expectation. Several tests call a parser twice to fix what a repeated call may add. The
 * closing theory runs every parser on foreign text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using g2bGetComp;
using Xunit;

// Form 생성은 한 스레드씩 (Mono WinForms)
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JsonDataArrangeTests
{
    // 행(List<object>)의 값들을 문자열로
    static string Row(object row) => string.Join("|", (List<object>)row);

    /// <summary>
    /// The input holds HTML entities (&amp;amp;, &amp;lt;, &amp;gt; and a numeric one in the name),
    /// and the form is expected to hold them decoded. Only the first dlRprsvInfoL entry should
    /// reach ceoName and BsceoName.
    /// </summary>
    [Fact]
    public void BasicInfo_FillsCompanyAndFirstRepresentative()
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeBasicInfo(@"{'dlBaseInfoM': {'bzmnRegNo': '1234567890', 'etpsBaseAddr': '서울 &amp; 중구',
            'etpsDtlAddr': '&lt;1층&gt;', 'etpsTlphNo': '02-123-4567', 'etpsFaxNo': '02-765-4321'},
            'dlRprsvInfoL': [{'rprsvNm': '홍&#44600;동'}, {'rprsvNm': '김철수'}]}", form);

        Assert.Equal("1234567890", form.businessNo);
        Assert.Equal("서울 & 중구", form.companyAddr1);
        Assert.Equal("<1층>", form.companyAddr2);
        Assert.Equal("02-123-4567", form.telNo);
        Assert.Equal("02-765-4321", form.faxNo);
        Assert.Equal("홍길동", form.ceoName);
        Assert.Equal("홍길동", form.BsceoName);
    }

    /// <summary>
    /// The same object is parsed twice. On an empty form, etpsRprsvNm fills both name fields. Where
    /// both names are already set, they are expected to stay as they were.
    /// </summary>
    [Fact]
    public void BasicInfoNew_SetsCeoOnlyWhenEmpty()
    {
        const string json = @"{'result': {'bzmnRegNo': '1112233333', 'baseAddr': '부산', 'dtlAddr': '2층',
            'baseTlphNo': '051-000-0000', 'etpsRprsvNm': '이영희'}}";
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeBasicInfoNew(json, form);
        Assert.Equal("1112233333", form.businessNo);
        Assert.Equal("부산", form.companyAddr1);
        Assert.Equal("2층", form.companyAddr2);
        Assert.Equal("051-000-0000", form.telNo);
        Assert.Equal("이영희", form.ceoName);
        Assert.Equal("이영희", form.BsceoName);

        var named = new Form1 { ceoName = "홍길동", BsceoName = "홍길동" };
        JsonDataArrange.JsonDataArrangeBasicInfoNew(json, named);
        Assert.Equal("홍길동", named.ceoName);
        Assert.Equal("홍길동", named.BsceoName);
    }

    /// <summary>
    /// Expected trace: '토목 건축공사' loses its space and gains 업, and '1,000' becomes 1000. The 조경 row,
    /// with prfmncAmtTot5 '0', is absent. In the mfld list, '토목건축공사업' repeats a name already taken
    /// and is dropped. '실내ㆍ건축·공사' loses both dot signs to become '실내건축공사업', keeps its own year, and
    /// its 'x' amount turns into 0.
    /// </summary>
    [Fact]
    public void ResultInfo_NormalizesNamesAndSkipsZeroAndRepeated()
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeResultInfo(@"{
            'intpPrfmncList': [
                {'intpNm': '토목 건축공사', 'crtrYear': '2025', 'prfmncAmtTot3': '1,000', 'prfmncAmtTot5': '2,000', 'prfmncAmtTot10': '3,000'},
                {'intpNm': '조경', 'crtrYear': '2025', 'prfmncAmtTot3': '5', 'prfmncAmtTot5': '0', 'prfmncAmtTot10': '9'}],
            'intpPrfmncMfldList': [
                {'intpMfldNm': '토목건축공사업', 'crtrYear': '2024', 'prfmncAmtTot5': '7'},
                {'intpMfldNm': '실내ㆍ건축·공사', 'crtrYear': '2024', 'prfmncAmtTot3': 'x', 'prfmncAmtTot5': '40', 'prfmncAmtTot10': '50'}]}", form);

        Assert.Equal(new[] { "토목건축공사업|2025|1000|2000|3000", "실내건축공사업|2024|0|40|50" },
            form.sil_data.Select(Row));
    }

    /// <summary>
    /// Columns are name, year, licence number, amount and date. Rows with amount 0 or no amount are
    /// left out. The mfld row '실내 건축' becomes '실내건축업', with an empty licence cell and
    /// intpMfldDsgnYmd as its date. The mfld '토목건축공사업' is expected to be absent despite its amount
    /// of 1, because its name matches the first row kept.
    /// </summary>
    [Fact]
    public void AbilInfo_TakesBothListsAndSkipsZeroOrMissingAmount()
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeAbilInfo(@"{
            'cnscAbltList': [
                {'intpNm': '토목건축공사업', 'cnscAbltEvlAmt': 12345, 'crtrYear': '2025', 'intpLcnsRegNoVal': 'L-1', 'lcnsAcqsYmd': '20000101'},
                {'intpNm': '조경공사업', 'cnscAbltEvlAmt': 0, 'crtrYear': '2025'},
                {'intpNm': '철강구조물공사업', 'crtrYear': '2025'}],
            'cnscAbltMfldList': [
                {'intpMfldNm': '실내 건축', 'cnscAbltEvlAmt': 500, 'crtrYear': '2025', 'intpMfldDsgnYmd': '20200202'},
                {'intpMfldNm': '토목건축공사업', 'cnscAbltEvlAmt': 1, 'crtrYear': '2025'}]}", form);

        Assert.Equal(new[] { "토목건축공사업|2025|L-1|12345|20000101", "실내건축업|2025||500|20200202" },
            form.abl_data.Select(Row));
    }

    /// <summary>
    /// GetCustomYear gives the one fnstCrtrYear accepted for this association. With the year before
    /// it, the company fields still fill, but no finance row is added. With the accepted year, two
    /// calls leave exactly one 21-cell row: it starts with the year, tdebtAAmt and eqcpAAmt and
    /// ends with tcsJAmt, and finc_get_chk becomes 1.
    /// </summary>
    [Fact]
    public void FinanceInfo_AddsOnlyTheCustomYearAndOnlyOnce()
    {
        const string association = "한국전기공사협회";
        string year = JsonDataArrange.GetCustomYear(association);
        string Json(string y) => @"{'etpsInfo': {'bzmnRegNo': '1234567890', 'asocNm': '" + association + @"', 'etpsNm': '(주)가나&amp;다',
            'rprsvNm': '홍길동', 'etpsFndnYmd': '19990101', 'asocMngEtpsIdnfNoVal': 'A-77'},
            'fnstInfo': {'fnstCrtrYear': '" + y + @"', 'tdebtAAmt': 100, 'eqcpAAmt': 200, 'tcsJAmt': 999, 'fixAsetLAmt': 1}}";

        var form = new Form1();
        JsonDataArrange.JsonDataArrangeFinanceInfo(Json((int.Parse(year) - 1).ToString()), form);
        Assert.Equal("(주)가나&다", form.companyName);
        Assert.Equal("홍길동", form.ceoName);
        Assert.Equal("19990101", form.establishDate);
        Assert.Equal(association, form.association);
        Assert.Equal("A-77", form.associationCode);
        Assert.Empty(form.finc_data);
        Assert.Equal(0, form.finc_get_chk);

        JsonDataArrange.JsonDataArrangeFinanceInfo(Json(year), form);
        JsonDataArrange.JsonDataArrangeFinanceInfo(Json(year), form);
        var row = (List<object>)Assert.Single(form.finc_data);
        Assert.Equal(21, row.Count);
        Assert.Equal(year + "|100|200", string.Join("|", row.Take(3)));
        Assert.Equal("999", row[20].ToString());
        Assert.Equal(1, form.finc_get_chk);
    }

    /// <summary>
    /// The second call swaps code '02' for '03', yet the rows still match the first call's, so once
    /// cert_get_chk is 1 later calls add nothing. The repeated '01' row is dropped. Missing fields
    /// become empty cells, which gives the four trailing pipes.
    /// </summary>
    [Fact]
    public void CertInfo_TakesRowsOnce()
    {
        string json = @"{'dlSmcoCertL': [
            {'etpsCertTyCd': '01', 'etpsCertTyNm': '중소기업', 'bzmnRegNo': '1234567890', 'grpNm': '소기업', 'certVldBgngYmd': '20250101', 'certVldExpryYmd': '20260101'},
            {'etpsCertTyCd': '01', 'etpsCertTyNm': '중소기업'},
            {'etpsCertTyCd': '02', 'etpsCertTyNm': '여성기업'}]}";
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeCertInfo(json, form);
        JsonDataArrange.JsonDataArrangeCertInfo(json.Replace("'02'", "'03'"), form);

        Assert.Equal(new[] { "01|중소기업|1234567890|소기업|20250101|20260101", "02|여성기업||||" },
            form.cert_data.Select(Row));
        Assert.Equal(1, form.cert_get_chk);
    }

    /// <summary>
    /// The second row differs from the first only in grdEvlYmd and asocLinkSysNo, and it is
    /// dropped. The third differs in critEvlTyNm, and it is kept.
    /// </summary>
    [Fact]
    public void TrustInfo_LeavesOutDuplicates()
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeTrustInfo(@"{'result': [
            {'evlGrdVal': 'A', 'vldTermYmd': '20261231', 'grdEvlYmd': '20250101', 'asocLinkSysNo': 'S1', 'critEvlTyNm': '토목'},
            {'evlGrdVal': 'A', 'vldTermYmd': '20261231', 'grdEvlYmd': '20250505', 'asocLinkSysNo': 'S2', 'critEvlTyNm': '토목'},
            {'evlGrdVal': 'A', 'vldTermYmd': '20261231', 'grdEvlYmd': '20250101', 'asocLinkSysNo': 'S3', 'critEvlTyNm': '건축'}]}", form);

        Assert.Equal(new[] { "A|20261231|20250101|S1|토목", "A|20261231|20250101|S3|건축" },
            form.trust_data.Select(Row));
    }

    /// <summary>
    /// Columns are two names, year, three sums and two flags. Names lose their spaces and gain 업.
    /// The repeated 토목/철콘 pair and the zero-sum row are absent, and missing sums are empty cells.
    /// The flags are 0|0 for the main and mfld lists, 1|0 for After and Before, and 1|1 for
    /// MfldBefore. An After row without intpNm becomes '종합'.
    /// </summary>
    [Fact]
    public void SanghoInfo_TakesFiveListsWithTheirFlags()
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeSanghoInfo(@"{
            'mtmkAdvcPrfmncAmtList': [
                {'intpNm': '토목', 'mtmkPrmsIntpNm': '철콘', 'crtrYear': '2025', 'trygPrfmncAmtSum': 1, 'fvygPrfmncAmtSum': 2, 'tnygPrfmncAmtSum': 3},
                {'intpNm': '토목', 'mtmkPrmsIntpNm': '철콘', 'crtrYear': '2024', 'tnygPrfmncAmtSum': 8},
                {'intpNm': '건축', 'mtmkPrmsIntpNm': '도장', 'tnygPrfmncAmtSum': 0}],
            'mtmkAdvcPrfmncAmtMfldList': [
                {'intpNm': '건축', 'mtmkPrmsIntpMfldNm': '실내 건축', 'crtrYear': '2025', 'tnygPrfmncAmtSum': 4}],
            'mtmkAdvcPrfmncAmtAfterList': [
                {'mtmkPrmsIntpNm': '지반', 'crtrYear': '2025', 'tnygPrfmncAmtSum': 5}],
            'mtmkAdvcPrfmncAmtBeforeList': [
                {'intpNm': '조경', 'mtmkPrmsIntpNm': '식재', 'crtrYear': '2020', 'tnygPrfmncAmtSum': 6}],
            'mtmkAdvcPrfmncAmtMfldBeforeList': [
                {'intpMfldNm': '석공', 'mtmkPrmsIntpNm': '포장', 'crtrYear': '2020', 'tnygPrfmncAmtSum': 7}]}", form);

        Assert.Equal(new[]
        {
            "토목업|철콘업|2025|1|2|3|0|0",
            "건축업|실내건축업|2025|||4|0|0",
            "종합|지반업|2025|||5|1|0",
            "조경업|식재업|2020|||6|1|0",
            "석공업|포장업|2020|||7|1|1",
        }, form.sanho_data.Select(Row));
    }

    /// <summary>
    /// Only rows of resultAL and resultBL are expected. Once '안전 ㆍ관리' is normalised to '안전관리', the
    /// second resultAL row repeats name and type and is dropped. Each cdrtPritmVal key present adds
    /// one cell, so the first row has nine cells and the 품질 row seven.
    /// </summary>
    [Fact]
    public void SininInfo_TakesEveryResultArrayWithPritmValues()
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeSininInfo(@"{
            'resultAL': [
                {'lcrtTyNm': '안전 ㆍ관리', 'cdrtSeNm': '인증', 'bzmnRegNo': '1234567890', 'crtrYmd': '20250101', 'vldTermYmd': '20261231',
                 'cdrtGrdVal': 'A', 'cdrtGrdGrde': 1, 'cdrtPritmVal001': 'x', 'cdrtPritmVal002': 2},
                {'lcrtTyNm': '안전관리', 'cdrtSeNm': '인증', 'vldTermYmd': '20261231'}],
            'resultBL': [{'lcrtTyNm': '품질', 'cdrtSeNm': 'ISO', 'vldTermYmd': '20270101'}],
            'resultC': [{'lcrtTyNm': '제외', 'cdrtSeNm': '제외'}],
            'otherL': [{'lcrtTyNm': '제외', 'cdrtSeNm': '제외'}]}", form);

        Assert.Equal(new[] { "안전관리|인증|1234567890|20250101|20261231|A|1|x|2", "품질|ISO|||20270101||" },
            form.sinin_data.Select(Row));
    }

    /// <summary>
    /// The second input is JSON whose keys hold the wrong kinds. The loop needs every own public
    /// string to be empty and every List&lt;object&gt; to be empty. Any other field is unboxed as
    /// int and must be 0, so a public field of another type would make that cast throw.
    /// </summary>
    [Theory]
    [InlineData("not json")]
    [InlineData("{'result': 'x', 'dlRprsvInfoL': {}, 'intpPrfmncList': 3}")]
    public void ArrangeOfForeignText_LeavesFormAsItWas(string text)
    {
        var form = new Form1();
        JsonDataArrange.JsonDataArrangeBasicInfo(text, form);
        JsonDataArrange.JsonDataArrangeBasicInfoNew(text, form);
        JsonDataArrange.JsonDataArrangeResultInfo(text, form);
        JsonDataArrange.JsonDataArrangeAbilInfo(text, form);
        JsonDataArrange.JsonDataArrangeFinanceInfo(text, form);
        JsonDataArrange.JsonDataArrangeCertInfo(text, form);
        JsonDataArrange.JsonDataArrangeTrustInfo(text, form);
        JsonDataArrange.JsonDataArrangeSanghoInfo(text, form);
        JsonDataArrange.JsonDataArrangeSininInfo(text, form);

        foreach (FieldInfo field in typeof(Form1).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            object value = field.GetValue(form);
            Assert.True(value is string s ? s == "" : value is List<object> list ? list.Count == 0 : (int)value == 0, field.Name);
        }
    }
}
