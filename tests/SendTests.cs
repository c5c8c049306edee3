/*
 * Integration tests that send through JsonDataArrange and Form1 to a DataServer stub running
 * inside the test process, then inspect what the stub stored. StubServer creates that server once,
 * on a free loopback port, and points http_proxy at it. Each test makes its form with NewForm,
 * fills data, awaits one send method, and compares the stub's Records or JsonRecords and
 * form.final_msg. The server is shared, so each test uses its own business number, and conversion
 * counts are compared as differences.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using g2bGetComp;
using Stubs;
using Xunit;

// 테스트 프로세스 안의 data.example 스텁. Mono는 http_proxy를 처음 한 번만 읽으므로 프로세스당 하나입니다.
static class StubServer
{
    public static readonly DataServer Server = Start();

    static DataServer Start()
    {
        // Port 0 lets the OS choose a free port. The probe is stopped at once so HttpListener can
        // bind the same number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        return new DataServer(port);
    }

    public static int ConversionCount => Server.Records.Values.Sum(r => r.Conversions.Count);

    // Form 생성이 이 스레드에 설치하는 WinForms 동기화 컨텍스트를 되돌립니다:
    // 메시지 루프가 없는 테스트에서는 그 컨텍스트로 돌아가는 await가 끝나지 않습니다.
    public static Form1 NewForm()
    {
        var previous = SynchronizationContext.Current;
        var form = new Form1();
        SynchronizationContext.SetSynchronizationContext(previous);
        return form;
    }
}

public class SendTests
{
    [Fact]
    public async Task ArrangedDataReachesServerAndRunsFourConversions()
    {
        var form = StubServer.NewForm();
        JsonDataArrange.JsonDataArrangeBasicInfo(@"{'dlBaseInfoM': {'bzmnRegNo': '2000000001', 'etpsBaseAddr': '서울 중구 세종대로'},
            'dlRprsvInfoL': [{'rprsvNm': '홍길동'}]}", form);
        JsonDataArrange.JsonDataArrangeResultInfo(@"{'intpPrfmncList': [
            {'intpNm': '토목건축', 'crtrYear': '2025', 'prfmncAmtTot3': '1', 'prfmncAmtTot5': '2', 'prfmncAmtTot10': '3'},
            {'intpNm': '조경', 'crtrYear': '2025', 'prfmncAmtTot3': '4', 'prfmncAmtTot5': '5', 'prfmncAmtTot10': '6'}]}", form);

        await JsonDataArrange.ArrDataToSendDataFormatMakeAsync(form);

        var record = StubServer.Server.Records["2000000001"];
        Assert.Equal(record.Number + ";2000000001;I", form.final_msg);
        Assert.Equal("서울 중구 세종대로", record.Fields["companyAddr1"]);
        Assert.Equal("홍길동", record.Fields["ceoName"]);
        Assert.Equal("토목건축업<col>2025<col>1<col>2<col>3<row>조경업<col>2025<col>4<col>5<col>6<row>", record.Fields["sil_data_str"]);
        Assert.Equal("", record.Fields["sinin_data_str"]);
        Assert.Equal(new[] { "freeway", "sujawon", "lh", "korail" },
            record.Conversions.Select(path => path.Substring("/g2b_comp/".Length).Split('_')[0]));
    }

    /// <summary>
    /// The form is never filled, so the business number is empty. The stub answers with an ERROR
    /// text, and no conversion may follow it.
    /// </summary>
    [Fact]
    public async Task EmptyBusinessNumberIsRefusedWithoutConversion()
    {
        var form = StubServer.NewForm();
        int conversions = StubServer.ConversionCount;

        await JsonDataArrange.ArrDataToSendDataFormatMakeAsync(form);

        Assert.StartsWith("ERROR", form.final_msg);
        Assert.Equal(conversions, StubServer.ConversionCount);
    }

    /// <summary>
    /// Each raw text is expected wrapped in double quotes, and an unset one arrives as just two
    /// quotes. The fourth text gets '&lt;BsCeoName&gt;' plus BsceoName after its closing quote. The
    /// stub keys these posts by BusunessNO.
    /// </summary>
    [Fact]
    public async Task RawJsonReachesServerWithCeoAfterFourthText()
    {
        var form = StubServer.NewForm();
        form.bzmnRegNo = "2000000002";
        form.g2b_data1_txt = @"{""dlBaseInfoM"":{""etpsBaseAddr"":""대전""}}";
        form.g2b_data2_txt = @"{""result"":[]}";
        form.g2b_data4_txt = @"{""fnstInfo"":null}";
        form.BsceoName = "이영희";

        await JsonDataArrange.JsonDataSendAsync(form);

        var fields = StubServer.Server.JsonRecords["2000000002"];
        Assert.Equal(@"""{""dlBaseInfoM"":{""etpsBaseAddr"":""대전""}}""", fields["g2b_data1_txt"]);
        Assert.Equal(@"""{""result"":[]}""", fields["g2b_data2_txt"]);
        Assert.Equal(@"""""", fields["g2b_data3_txt"]);
        Assert.Equal(@"""{""fnstInfo"":null}""<BsCeoName>이영희", fields["g2b_data4_txt"]);
    }

    /// <summary>
    /// Drives the whole button path. The controls are found by their designer names,
    /// GetCompDataSendAsync parses both pasted responses, and both the arranged post and the raw
    /// post reach the stub. The fourth text stays empty, yet the name parsed from response1 still
    /// follows it.
    /// </summary>
    [Fact]
    public async Task FormArrangesPastedResponsesAndSendsBoth()
    {
        var form = StubServer.NewForm();
        const string response1 = @"{""dlBaseInfoM"":{""bzmnRegNo"":""2000000003"",""etpsBaseAddr"":""광주""},""dlRprsvInfoL"":[{""rprsvNm"":""박민수""}],
            ""intpPrfmncList"":[{""intpNm"":""조경"",""crtrYear"":""2025"",""prfmncAmtTot3"":""1"",""prfmncAmtTot5"":""2"",""prfmncAmtTot10"":""3""}]}";
        const string response2 = @"{""result"":[{""evlGrdVal"":""B"",""vldTermYmd"":""20261231"",""grdEvlYmd"":""20250101"",""asocLinkSysNo"":""S9"",""critEvlTyNm"":""토목""}],
            ""dlSmcoCertL"":[{""etpsCertTyCd"":""01"",""etpsCertTyNm"":""중소기업""}]}";
        form.Controls["txtBzmnRegNo"].Text = "2000000003";
        form.Controls["txtG2bData1"].Text = response1;
        form.Controls["txtG2bData2"].Text = response2;

        await form.GetCompDataSendAsync();

        var record = StubServer.Server.Records["2000000003"];
        Assert.Equal(record.Number + ";2000000003;I", form.final_msg);
        Assert.Equal("박민수", record.Fields["ceoName"]);
        Assert.Equal("조경업<col>2025<col>1<col>2<col>3<row>", record.Fields["sil_data_str"]);
        Assert.Equal("B<col>20261231<col>20250101<col>S9<col>토목<row>", record.Fields["trust_data_str"]);
        Assert.Equal("01<col>중소기업<col><col><col><col><row>", record.Fields["cert_data_str"]);
        Assert.Equal(4, record.Conversions.Count);

        var json = StubServer.Server.JsonRecords["2000000003"];
        Assert.Equal("\"" + response1 + "\"", json["g2b_data1_txt"]);
        Assert.Equal("\"" + response2 + "\"", json["g2b_data2_txt"]);
        Assert.Equal("\"\"<BsCeoName>박민수", json["g2b_data4_txt"]);
    }
}
