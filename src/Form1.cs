/*
 * A form that holds one company's business fields, four raw JSON response texts and per-category
 * row lists, and passes itself to the static JsonDataArrange methods as their shared state. The
 * send button copies the registration number and four text boxes into fields, then runs every
 * arrange method over each text in a fixed order. After that it builds the send format, transmits,
 * and shows final_msg. Formatting and sending run only after all four texts have been arranged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace g2bGetComp
{
    public partial class Form1 : Form
    {
        // 사업자정보
        public string businessNo = "";
        public string companyName = "";
        public string ceoName = "";
        public string BsceoName = "";
        public string establishDate = "";
        public string association = "";
        public string associationCode = "";
        public string companyAddr1 = "";
        public string companyAddr2 = "";
        public string telNo = "";
        public string faxNo = "";

        // 사업자번호 (JSON 전송용)
        public string bzmnRegNo = "";

        // 서버 응답 메시지
        public string final_msg = "";

        // 나라장터 원본 JSON 텍스트
        public string g2b_data1_txt = "";
        public string g2b_data2_txt = "";
        public string g2b_data3_txt = "";
        public string g2b_data4_txt = "";

        // 정리된 데이터 (행 = List<object>)
        public List<object> sil_data = new List<object>();   // 시공실적
        public List<object> abl_data = new List<object>();   // 역량평가
        public List<object> finc_data = new List<object>();  // 재무정보
        public List<object> cert_data = new List<object>();  // 전기공사업법
        public List<object> trust_data = new List<object>(); // 공동수급협정등급
        public List<object> sanho_data = new List<object>(); // 상호시장
        public List<object> sinin_data = new List<object>(); // 신인도

        // 중복 수집 방지 플래그
        public int finc_get_chk = 0;
        public int cert_get_chk = 0;

        public Form1()
        {
            InitializeComponent();
        }

        // 전송 버튼: 정리 및 전송 후 서버 응답 표시
        private async void btnSend_Click(object sender, EventArgs e)
        {
            // Awaiting keeps the message box from appearing until the whole arrange-and-send
            // sequence finishes. An exception in that sequence means the box is never shown.
            await GetCompDataSendAsync();
            MessageBox.Show(final_msg);
        }

        // 입력된 나라장터 응답(JSON)들을 항목별로 정리하고 서버로 전송
        public async Task GetCompDataSendAsync()
        {
            bzmnRegNo = txtBzmnRegNo.Text;
            g2b_data1_txt = txtG2bData1.Text;
            g2b_data2_txt = txtG2bData2.Text;
            g2b_data3_txt = txtG2bData3.Text;
            g2b_data4_txt = txtG2bData4.Text;

            // 응답마다 모든 정리 함수 실행 (각 함수는 자기 키만 가져가고 나머지는 없음으로 기록)
            foreach (string jsonTxt in new[] { g2b_data1_txt, g2b_data2_txt, g2b_data3_txt, g2b_data4_txt })
            {
                JsonDataArrange.JsonDataArrangeBasicInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeBasicInfoNew(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeResultInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeAbilInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeFinanceInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeCertInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeTrustInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeSanghoInfo(jsonTxt, this);
                JsonDataArrange.JsonDataArrangeSininInfo(jsonTxt, this);
            }

            // These run after the loop so they see what all four texts contributed, and formatting
            // must come before sending.
            await JsonDataArrange.ArrDataToSendDataFormatMakeAsync(this);
            await JsonDataArrange.JsonDataSendAsync(this);
        }
    }
}
