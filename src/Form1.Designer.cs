namespace g2bGetComp
{
    partial class Form1
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBzmnRegNo = new System.Windows.Forms.Label();
            this.txtBzmnRegNo = new System.Windows.Forms.TextBox();
            this.lblG2bData1 = new System.Windows.Forms.Label();
            this.txtG2bData1 = new System.Windows.Forms.TextBox();
            this.lblG2bData2 = new System.Windows.Forms.Label();
            this.txtG2bData2 = new System.Windows.Forms.TextBox();
            this.lblG2bData3 = new System.Windows.Forms.Label();
            this.txtG2bData3 = new System.Windows.Forms.TextBox();
            this.lblG2bData4 = new System.Windows.Forms.Label();
            this.txtG2bData4 = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblBzmnRegNo
            // 
            this.lblBzmnRegNo.AutoSize = true;
            this.lblBzmnRegNo.Location = new System.Drawing.Point(12, 15);
            this.lblBzmnRegNo.Name = "lblBzmnRegNo";
            this.lblBzmnRegNo.Size = new System.Drawing.Size(65, 12);
            this.lblBzmnRegNo.TabIndex = 0;
            this.lblBzmnRegNo.Text = "사업자번호";
            // 
            // txtBzmnRegNo
            // 
            this.txtBzmnRegNo.Location = new System.Drawing.Point(90, 12);
            this.txtBzmnRegNo.Name = "txtBzmnRegNo";
            this.txtBzmnRegNo.Size = new System.Drawing.Size(150, 21);
            this.txtBzmnRegNo.TabIndex = 1;
            // 
            // lblG2bData1
            // 
            this.lblG2bData1.AutoSize = true;
            this.lblG2bData1.Location = new System.Drawing.Point(12, 40);
            this.lblG2bData1.Name = "lblG2bData1";
            this.lblG2bData1.Size = new System.Drawing.Size(85, 12);
            this.lblG2bData1.TabIndex = 2;
            this.lblG2bData1.Text = "응답 1 (JSON)";
            // 
            // txtG2bData1
            // 
            this.txtG2bData1.Location = new System.Drawing.Point(12, 55);
            this.txtG2bData1.Multiline = true;
            this.txtG2bData1.MaxLength = 2147483647;
            this.txtG2bData1.Name = "txtG2bData1";
            this.txtG2bData1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtG2bData1.Size = new System.Drawing.Size(380, 180);
            this.txtG2bData1.TabIndex = 3;
            // 
            // lblG2bData2
            // 
            this.lblG2bData2.AutoSize = true;
            this.lblG2bData2.Location = new System.Drawing.Point(404, 40);
            this.lblG2bData2.Name = "lblG2bData2";
            this.lblG2bData2.Size = new System.Drawing.Size(85, 12);
            this.lblG2bData2.TabIndex = 4;
            this.lblG2bData2.Text = "응답 2 (JSON)";
            // 
            // txtG2bData2
            // 
            this.txtG2bData2.Location = new System.Drawing.Point(404, 55);
            this.txtG2bData2.Multiline = true;
            this.txtG2bData2.MaxLength = 2147483647;
            this.txtG2bData2.Name = "txtG2bData2";
            this.txtG2bData2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtG2bData2.Size = new System.Drawing.Size(380, 180);
            this.txtG2bData2.TabIndex = 5;
            // 
            // lblG2bData3
            // 
            this.lblG2bData3.AutoSize = true;
            this.lblG2bData3.Location = new System.Drawing.Point(12, 245);
            this.lblG2bData3.Name = "lblG2bData3";
            this.lblG2bData3.Size = new System.Drawing.Size(85, 12);
            this.lblG2bData3.TabIndex = 6;
            this.lblG2bData3.Text = "응답 3 (JSON)";
            // 
            // txtG2bData3
            // 
            this.txtG2bData3.Location = new System.Drawing.Point(12, 260);
            this.txtG2bData3.Multiline = true;
            this.txtG2bData3.MaxLength = 2147483647;
            this.txtG2bData3.Name = "txtG2bData3";
            this.txtG2bData3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtG2bData3.Size = new System.Drawing.Size(380, 180);
            this.txtG2bData3.TabIndex = 7;
            // 
            // lblG2bData4
            // 
            this.lblG2bData4.AutoSize = true;
            this.lblG2bData4.Location = new System.Drawing.Point(404, 245);
            this.lblG2bData4.Name = "lblG2bData4";
            this.lblG2bData4.Size = new System.Drawing.Size(85, 12);
            this.lblG2bData4.TabIndex = 8;
            this.lblG2bData4.Text = "응답 4 (JSON)";
            // 
            // txtG2bData4
            // 
            this.txtG2bData4.Location = new System.Drawing.Point(404, 260);
            this.txtG2bData4.Multiline = true;
            this.txtG2bData4.MaxLength = 2147483647;
            this.txtG2bData4.Name = "txtG2bData4";
            this.txtG2bData4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtG2bData4.Size = new System.Drawing.Size(380, 180);
            this.txtG2bData4.TabIndex = 9;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(696, 450);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(88, 28);
            this.btnSend.TabIndex = 10;
            this.btnSend.Text = "전송";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 490);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtG2bData4);
            this.Controls.Add(this.lblG2bData4);
            this.Controls.Add(this.txtG2bData3);
            this.Controls.Add(this.lblG2bData3);
            this.Controls.Add(this.txtG2bData2);
            this.Controls.Add(this.lblG2bData2);
            this.Controls.Add(this.txtG2bData1);
            this.Controls.Add(this.lblG2bData1);
            this.Controls.Add(this.txtBzmnRegNo);
            this.Controls.Add(this.lblBzmnRegNo);
            this.Name = "Form1";
            this.Text = "g2bGetComp";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblBzmnRegNo;
        private System.Windows.Forms.TextBox txtBzmnRegNo;
        private System.Windows.Forms.Label lblG2bData1;
        private System.Windows.Forms.TextBox txtG2bData1;
        private System.Windows.Forms.Label lblG2bData2;
        private System.Windows.Forms.TextBox txtG2bData2;
        private System.Windows.Forms.Label lblG2bData3;
        private System.Windows.Forms.TextBox txtG2bData3;
        private System.Windows.Forms.Label lblG2bData4;
        private System.Windows.Forms.TextBox txtG2bData4;
        private System.Windows.Forms.Button btnSend;
    }
}
