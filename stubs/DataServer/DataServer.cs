// 스텁: data.example 데이터 서버(g2b_comp)의 대역입니다. 실제 서버는 여기서 쓸 수 없으므로,
// 프로그램이 보내는 EUC-KR 폼 데이터를 받아 메모리에 보관하고 경로별로 응답합니다.
// 프로그램은 http_proxy=http://127.0.0.1:PORT 설정으로 이 서버에 닿습니다 (Host는 data.example 그대로).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Stubs
{
    public class DataServer
    {
        // 정리 데이터 (user_g2bdata_input_py.php) 한 건
        public class Record
        {
            public int Number;
            public Dictionary<string, string> Fields;
            public List<string> Conversions = new List<string>(); // 신인도 변환을 받은 경로
        }

        static readonly Encoding euckr = Encoding.GetEncoding("euc-kr");
        static readonly string[] convertPaths =
        {
            "/g2b_comp/freeway_sinindo_convert.php",
            "/g2b_comp/sujawon_sinindo_convert.php",
            "/g2b_comp/lh_sinindo_convert.php",
            "/g2b_comp/korail_sinindo_convert.php"
        };

        public readonly Dictionary<string, Record> Records = new Dictionary<string, Record>();                          // businessnumber 별
        public readonly Dictionary<string, Dictionary<string, string>> JsonRecords = new Dictionary<string, Dictionary<string, string>>(); // BusunessNO 별
        readonly HttpListener listener = new HttpListener();

        public DataServer(int port)
        {
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            new DataServer(port);
            Console.WriteLine("data.example 스텁: 포트 " + port);
            Thread.Sleep(Timeout.Infinite);
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                Dictionary<string, string> fields = ReadForm(context.Request);
                Console.WriteLine(path);
                foreach (var kv in fields)
                    Console.WriteLine("  " + kv.Key + " = " + kv.Value);

                string answer;
                lock (this)
                    answer = Answer(path, fields);
                byte[] body = Encoding.UTF8.GetBytes(answer ?? "Not Found");
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        // x-www-form-urlencoded (EUC-KR) 본문을 필드로
        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            var fields = new Dictionary<string, string>();
            string body = new StreamReader(request.InputStream, Encoding.ASCII).ReadToEnd();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                fields[HttpUtility.UrlDecode(kv[0], euckr)] = kv.Length > 1 ? HttpUtility.UrlDecode(kv[1], euckr) : "";
            }
            return fields;
        }

        static string Field(Dictionary<string, string> fields, string name) =>
            fields.TryGetValue(name, out string value) ? value : "";

        // 경로별 응답, 없는 경로는 null (404)
        string Answer(string path, Dictionary<string, string> fields)
        {
            if (path == "/g2b_comp/user_g2bdata_input_py.php")
            {
                string businessnumber = Field(fields, "businessnumber");
                if (businessnumber == "")
                    return "ERROR: businessnumber";
                string gubun = Records.TryGetValue(businessnumber, out Record record) ? "U" : "I";
                if (record == null)
                    Records[businessnumber] = record = new Record { Number = Records.Count + 1 };
                record.Fields = fields;
                return record.Number + ";" + businessnumber + ";" + gubun;
            }
            if (convertPaths.Contains(path))
            {
                Record record = Records.Values.FirstOrDefault(r => r.Number.ToString() == Field(fields, "RSUid"));
                if (record == null)
                    return "ERROR";
                record.Conversions.Add(path);
                return "OK";
            }
            if (path == "/g2b_comp/user_g2bdata_json_input_py.php")
            {
                string busunessNo = Field(fields, "BusunessNO");
                if (busunessNo == "")
                    return "ERROR";
                JsonRecords[busunessNo] = fields;
                return "OK";
            }
            return null;
        }
    }
}
