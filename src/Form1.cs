using System.Collections.Generic;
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
    }
}
