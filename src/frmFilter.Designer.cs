using System.ComponentModel;

namespace ZalleDor
{
    partial class frmFilter
    {
        private System.Windows.Forms.CheckBox chk90DayOBV;
        private System.Windows.Forms.CheckBox chkMomentumScore;
        private System.Windows.Forms.CheckBox chk200DayMovingAvg;
        private System.Windows.Forms.CheckBox chk50DayMovingAvg;
        private System.Windows.Forms.CheckBox chkTrendVariance;
        private System.Windows.Forms.CheckBox chkAroon;
        private System.Windows.Forms.CheckBox chkBelowLineOfBestFit;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.CheckBox chkLineOfBestFitReturn;
        private System.Windows.Forms.CheckBox chk20DayOVBAvgAt1YRMax;
        private System.Windows.Forms.CheckBox chkDipEmergenceInLast8Days;
        private System.Windows.Forms.Button btnMom;
        private System.Windows.Forms.Button btnDipEmerge;
        private System.Windows.Forms.Button btnAroon;
        private System.Windows.Forms.TextBox txtMom;
        private System.Windows.Forms.TextBox txt9MoTrendVar;
        private System.Windows.Forms.TextBox txtLineOfBestFit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnLoBFGreaterThan;
        private System.Windows.Forms.Button btnBottomFish;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkPriceLT20DayMA;
        private System.Windows.Forms.Button btnMomVol;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBelowMovingAvg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBelowLineOfBestFit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chk90DayOBV = new System.Windows.Forms.CheckBox();
            this.chkMomentumScore = new System.Windows.Forms.CheckBox();
            this.chk200DayMovingAvg = new System.Windows.Forms.CheckBox();
            this.chk50DayMovingAvg = new System.Windows.Forms.CheckBox();
            this.chkTrendVariance = new System.Windows.Forms.CheckBox();
            this.chkAroon = new System.Windows.Forms.CheckBox();
            this.chkBelowLineOfBestFit = new System.Windows.Forms.CheckBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.chkLineOfBestFitReturn = new System.Windows.Forms.CheckBox();
            this.chk20DayOVBAvgAt1YRMax = new System.Windows.Forms.CheckBox();
            this.chkDipEmergenceInLast8Days = new System.Windows.Forms.CheckBox();
            this.btnMom = new System.Windows.Forms.Button();
            this.btnDipEmerge = new System.Windows.Forms.Button();
            this.btnAroon = new System.Windows.Forms.Button();
            this.txtMom = new System.Windows.Forms.TextBox();
            this.txt9MoTrendVar = new System.Windows.Forms.TextBox();
            this.txtLineOfBestFit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLoBFGreaterThan = new System.Windows.Forms.Button();
            this.btnBottomFish = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkPriceLT20DayMA = new System.Windows.Forms.CheckBox();
            this.btnMomVol = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBelowMovingAvg = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBelowLineOfBestFit = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chk90DayOBV
            // 
            this.chk90DayOBV.AutoSize = true;
            this.chk90DayOBV.Location = new System.Drawing.Point(29, 52);
            this.chk90DayOBV.Name = "chk90DayOBV";
            this.chk90DayOBV.Size = new System.Drawing.Size(148, 20);
            this.chk90DayOBV.TabIndex = 0;
            this.chk90DayOBV.Text = "Positive 90 Day OBV";
            this.chk90DayOBV.UseVisualStyleBackColor = true;
            // 
            // chkMomentumScore
            // 
            this.chkMomentumScore.AutoSize = true;
            this.chkMomentumScore.Location = new System.Drawing.Point(29, 103);
            this.chkMomentumScore.Name = "chkMomentumScore";
            this.chkMomentumScore.Size = new System.Drawing.Size(141, 20);
            this.chkMomentumScore.TabIndex = 1;
            this.chkMomentumScore.Text = "Momentum Score >";
            this.chkMomentumScore.UseVisualStyleBackColor = true;
            // 
            // chk200DayMovingAvg
            // 
            this.chk200DayMovingAvg.AutoSize = true;
            this.chk200DayMovingAvg.Location = new System.Drawing.Point(29, 284);
            this.chk200DayMovingAvg.Name = "chk200DayMovingAvg";
            this.chk200DayMovingAvg.Size = new System.Drawing.Size(188, 20);
            this.chk200DayMovingAvg.TabIndex = 2;
            this.chk200DayMovingAvg.Text = "Price > 200 Day Moving Avg";
            this.chk200DayMovingAvg.UseVisualStyleBackColor = true;
            // 
            // chk50DayMovingAvg
            // 
            this.chk50DayMovingAvg.AutoSize = true;
            this.chk50DayMovingAvg.Location = new System.Drawing.Point(29, 310);
            this.chk50DayMovingAvg.Name = "chk50DayMovingAvg";
            this.chk50DayMovingAvg.Size = new System.Drawing.Size(181, 20);
            this.chk50DayMovingAvg.TabIndex = 3;
            this.chk50DayMovingAvg.Text = "Price > 50 Day Moving Avg";
            this.chk50DayMovingAvg.UseVisualStyleBackColor = true;
            // 
            // chkTrendVariance
            // 
            this.chkTrendVariance.AutoSize = true;
            this.chkTrendVariance.Location = new System.Drawing.Point(29, 157);
            this.chkTrendVariance.Name = "chkTrendVariance";
            this.chkTrendVariance.Size = new System.Drawing.Size(175, 20);
            this.chkTrendVariance.TabIndex = 4;
            this.chkTrendVariance.Text = "9 Month Trend Variance <";
            this.chkTrendVariance.UseVisualStyleBackColor = true;
            // 
            // chkAroon
            // 
            this.chkAroon.AutoSize = true;
            this.chkAroon.Location = new System.Drawing.Point(29, 183);
            this.chkAroon.Name = "chkAroon";
            this.chkAroon.Size = new System.Drawing.Size(113, 20);
            this.chkAroon.TabIndex = 5;
            this.chkAroon.Text = "Aroon is Green";
            this.chkAroon.UseVisualStyleBackColor = true;
            // 
            // chkBelowLineOfBestFit
            // 
            this.chkBelowLineOfBestFit.AutoSize = true;
            this.chkBelowLineOfBestFit.Location = new System.Drawing.Point(29, 363);
            this.chkBelowLineOfBestFit.Name = "chkBelowLineOfBestFit";
            this.chkBelowLineOfBestFit.Size = new System.Drawing.Size(56, 20);
            this.chkBelowLineOfBestFit.TabIndex = 6;
            this.chkBelowLineOfBestFit.Text = "Price";
            this.chkBelowLineOfBestFit.UseVisualStyleBackColor = true;
            // 
            // btnDone
            // 
            this.btnDone.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(10, 590);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(192, 31);
            this.btnDone.TabIndex = 7;
            this.btnDone.Text = "&Find!";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // chkLineOfBestFitReturn
            // 
            this.chkLineOfBestFitReturn.AutoSize = true;
            this.chkLineOfBestFitReturn.Location = new System.Drawing.Point(29, 129);
            this.chkLineOfBestFitReturn.Name = "chkLineOfBestFitReturn";
            this.chkLineOfBestFitReturn.Size = new System.Drawing.Size(151, 20);
            this.chkLineOfBestFitReturn.TabIndex = 8;
            this.chkLineOfBestFitReturn.Text = "Line of Best Fit Slope";
            this.chkLineOfBestFitReturn.UseVisualStyleBackColor = true;
            // 
            // chk20DayOVBAvgAt1YRMax
            // 
            this.chk20DayOVBAvgAt1YRMax.AutoSize = true;
            this.chk20DayOVBAvgAt1YRMax.Location = new System.Drawing.Point(29, 77);
            this.chk20DayOVBAvgAt1YRMax.Name = "chk20DayOVBAvgAt1YRMax";
            this.chk20DayOVBAvgAt1YRMax.Size = new System.Drawing.Size(249, 20);
            this.chk20DayOVBAvgAt1YRMax.TabIndex = 9;
            this.chk20DayOVBAvgAt1YRMax.Text = "20 Day Avg OBV > 99% of 1 Year Max";
            this.chk20DayOVBAvgAt1YRMax.UseVisualStyleBackColor = true;
            // 
            // chkDipEmergenceInLast8Days
            // 
            this.chkDipEmergenceInLast8Days.AutoSize = true;
            this.chkDipEmergenceInLast8Days.Location = new System.Drawing.Point(29, 389);
            this.chkDipEmergenceInLast8Days.Name = "chkDipEmergenceInLast8Days";
            this.chkDipEmergenceInLast8Days.Size = new System.Drawing.Size(203, 20);
            this.chkDipEmergenceInLast8Days.TabIndex = 10;
            this.chkDipEmergenceInLast8Days.Text = "Dip Emergence in Last 8 Days";
            this.chkDipEmergenceInLast8Days.UseVisualStyleBackColor = true;
            // 
            // btnMom
            // 
            this.btnMom.Location = new System.Drawing.Point(10, 480);
            this.btnMom.Name = "btnMom";
            this.btnMom.Size = new System.Drawing.Size(141, 31);
            this.btnMom.TabIndex = 11;
            this.btnMom.Text = "&Momentum";
            this.btnMom.UseVisualStyleBackColor = true;
            this.btnMom.Click += new System.EventHandler(this.btnMom_Click);
            // 
            // btnDipEmerge
            // 
            this.btnDipEmerge.Location = new System.Drawing.Point(133, 517);
            this.btnDipEmerge.Name = "btnDipEmerge";
            this.btnDipEmerge.Size = new System.Drawing.Size(91, 31);
            this.btnDipEmerge.TabIndex = 12;
            this.btnDipEmerge.Text = "Dip &Emerge";
            this.btnDipEmerge.UseVisualStyleBackColor = true;
            this.btnDipEmerge.Click += new System.EventHandler(this.btnDipEmerge_Click);
            // 
            // btnAroon
            // 
            this.btnAroon.Location = new System.Drawing.Point(230, 517);
            this.btnAroon.Name = "btnAroon";
            this.btnAroon.Size = new System.Drawing.Size(68, 31);
            this.btnAroon.TabIndex = 13;
            this.btnAroon.Text = "&Aroon";
            this.btnAroon.UseVisualStyleBackColor = true;
            this.btnAroon.Click += new System.EventHandler(this.btnAroon_Click);
            // 
            // txtMom
            // 
            this.txtMom.Location = new System.Drawing.Point(176, 101);
            this.txtMom.Name = "txtMom";
            this.txtMom.Size = new System.Drawing.Size(45, 22);
            this.txtMom.TabIndex = 14;
            this.txtMom.Text = "1.1";
            this.txtMom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMom_KeyPress);
            // 
            // txt9MoTrendVar
            // 
            this.txt9MoTrendVar.Location = new System.Drawing.Point(219, 155);
            this.txt9MoTrendVar.Name = "txt9MoTrendVar";
            this.txt9MoTrendVar.Size = new System.Drawing.Size(45, 22);
            this.txt9MoTrendVar.TabIndex = 15;
            this.txt9MoTrendVar.Text = "15";
            this.txt9MoTrendVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt9MoTrendVar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt9MoTrendVar_KeyPress);
            // 
            // txtLineOfBestFit
            // 
            this.txtLineOfBestFit.Location = new System.Drawing.Point(219, 127);
            this.txtLineOfBestFit.Name = "txtLineOfBestFit";
            this.txtLineOfBestFit.Size = new System.Drawing.Size(45, 22);
            this.txtLineOfBestFit.TabIndex = 16;
            this.txtLineOfBestFit.Text = "15";
            this.txtLineOfBestFit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLineOfBestFit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLineOfBestFit_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(270, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 16);
            this.label1.TabIndex = 17;
            this.label1.Text = "%";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(270, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 16);
            this.label2.TabIndex = 18;
            this.label2.Text = "%";
            // 
            // btnLoBFGreaterThan
            // 
            this.btnLoBFGreaterThan.Location = new System.Drawing.Point(185, 126);
            this.btnLoBFGreaterThan.Name = "btnLoBFGreaterThan";
            this.btnLoBFGreaterThan.Size = new System.Drawing.Size(28, 25);
            this.btnLoBFGreaterThan.TabIndex = 19;
            this.btnLoBFGreaterThan.Text = ">";
            this.btnLoBFGreaterThan.UseVisualStyleBackColor = true;
            this.btnLoBFGreaterThan.Click += new System.EventHandler(this.btnLoBFGreaterThan_Click);
            // 
            // btnBottomFish
            // 
            this.btnBottomFish.Location = new System.Drawing.Point(157, 480);
            this.btnBottomFish.Name = "btnBottomFish";
            this.btnBottomFish.Size = new System.Drawing.Size(141, 31);
            this.btnBottomFish.TabIndex = 20;
            this.btnBottomFish.Text = "&Bottom Fish";
            this.btnBottomFish.UseVisualStyleBackColor = true;
            this.btnBottomFish.Click += new System.EventHandler(this.btnBottomFish_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(208, 590);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 31);
            this.btnClose.TabIndex = 21;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkPriceLT20DayMA
            // 
            this.chkPriceLT20DayMA.AutoSize = true;
            this.chkPriceLT20DayMA.Location = new System.Drawing.Point(29, 337);
            this.chkPriceLT20DayMA.Name = "chkPriceLT20DayMA";
            this.chkPriceLT20DayMA.Size = new System.Drawing.Size(56, 20);
            this.chkPriceLT20DayMA.TabIndex = 22;
            this.chkPriceLT20DayMA.Text = "Price";
            this.chkPriceLT20DayMA.UseVisualStyleBackColor = true;
            // 
            // btnMomVol
            // 
            this.btnMomVol.Location = new System.Drawing.Point(10, 517);
            this.btnMomVol.Name = "btnMomVol";
            this.btnMomVol.Size = new System.Drawing.Size(117, 31);
            this.btnMomVol.TabIndex = 23;
            this.btnMomVol.Text = "Mom &Volatility";
            this.btnMomVol.UseVisualStyleBackColor = true;
            this.btnMomVol.Click += new System.EventHandler(this.btnMomVol_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(133, 339);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "% < 20 Day Moving Avg";
            // 
            // txtBelowMovingAvg
            // 
            this.txtBelowMovingAvg.Location = new System.Drawing.Point(95, 336);
            this.txtBelowMovingAvg.Name = "txtBelowMovingAvg";
            this.txtBelowMovingAvg.Size = new System.Drawing.Size(32, 22);
            this.txtBelowMovingAvg.TabIndex = 25;
            this.txtBelowMovingAvg.Text = "0";
            this.txtBelowMovingAvg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBelowMovingAvg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBelowMovingAvg_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(133, 364);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(148, 16);
            this.label4.TabIndex = 26;
            this.label4.Text = "% below Line of Best Fit";
            // 
            // txtBelowLineOfBestFit
            // 
            this.txtBelowLineOfBestFit.Location = new System.Drawing.Point(95, 361);
            this.txtBelowLineOfBestFit.Name = "txtBelowLineOfBestFit";
            this.txtBelowLineOfBestFit.Size = new System.Drawing.Size(32, 22);
            this.txtBelowLineOfBestFit.TabIndex = 27;
            this.txtBelowLineOfBestFit.Text = "0";
            this.txtBelowLineOfBestFit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBelowLineOfBestFit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBelowLineOfBestFit_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(26, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 18);
            this.label5.TabIndex = 28;
            this.label5.Text = "Valuation to Trend";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 18);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(202, 18);
            this.label6.TabIndex = 29;
            this.label6.Text = "Trend Quality and Direction";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(7, 229);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(300, 1);
            this.label7.TabIndex = 30;
            this.label7.Text = "%";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(7, 429);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(300, 1);
            this.label8.TabIndex = 31;
            this.label8.Text = "%";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(26, 448);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 18);
            this.label9.TabIndex = 32;
            this.label9.Text = "Presets";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(7, 570);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(300, 1);
            this.label10.TabIndex = 33;
            this.label10.Text = "%";
            // 
            // frmFilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(309, 633);
            this.ControlBox = false;
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBelowLineOfBestFit);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBelowMovingAvg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnMomVol);
            this.Controls.Add(this.chkPriceLT20DayMA);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnBottomFish);
            this.Controls.Add(this.btnLoBFGreaterThan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLineOfBestFit);
            this.Controls.Add(this.txt9MoTrendVar);
            this.Controls.Add(this.txtMom);
            this.Controls.Add(this.btnAroon);
            this.Controls.Add(this.btnDipEmerge);
            this.Controls.Add(this.btnMom);
            this.Controls.Add(this.chkDipEmergenceInLast8Days);
            this.Controls.Add(this.chk20DayOVBAvgAt1YRMax);
            this.Controls.Add(this.chkLineOfBestFitReturn);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.chkBelowLineOfBestFit);
            this.Controls.Add(this.chkAroon);
            this.Controls.Add(this.chkTrendVariance);
            this.Controls.Add(this.chk50DayMovingAvg);
            this.Controls.Add(this.chk200DayMovingAvg);
            this.Controls.Add(this.chkMomentumScore);
            this.Controls.Add(this.chk90DayOBV);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmFilter";
            this.Text = "Calculation Filter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFilter_FormClosing);
            this.Load += new System.EventHandler(this.frmFilter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
