/*
 * Edits the screening filter settings held in static fields of MainWorker. Load copies each flag
 * and threshold into the controls, scaling fractions to percents. FormClosing parses them back,
 * dividing by 100; pressing Find! also runs it, so the settings are stored before the frmAroon
 * dialog opens. Preset buttons only set controls, so their values reach MainWorker on the next
 * save. The exception is the comparison-direction flag, which the direction toggle and every
 * preset write to MainWorker at once.
 */
using System;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class frmFilter : Form
    {
        public bool aboutToFilter = false;
        /// <summary>
        /// Set only by the Close button, before Close() runs, so it is already true while
        /// FormClosing stores the values.
        /// </summary>
        public bool cancel = false;

        public frmFilter()
        {
            InitializeComponent();
        }

        private void frmFilter_Load(object sender, EventArgs e)
        {
            // Each checkbox maps one to one onto a MainWorker flag, and FormClosing writes the
            // same eleven back, so a new checkbox needs a line in both places.
            chk90DayOBV.Checked = MainWorker.fltrPositive90DayOBV;
            chkMomentumScore.Checked = MainWorker.fltrMomentumRequired;
            chk200DayMovingAvg.Checked = MainWorker.fltrPriceGT200DayMA;
            chk50DayMovingAvg.Checked = MainWorker.fltrPriceGT50DayMA;
            chkTrendVariance.Checked = MainWorker.fltr9MOTrendRequired;
            chkAroon.Checked = MainWorker.fltrAroonGreen;
            chkBelowLineOfBestFit.Checked = MainWorker.fltrPriceBelowLineOfBestFit;
            chkLineOfBestFitReturn.Checked = MainWorker.fltrOnLineOfBestFitReturn;
            chk20DayOVBAvgAt1YRMax.Checked = MainWorker.fltrRequireOBV20DayAvgAt12MonthPeak;
            chkDipEmergenceInLast8Days.Checked = MainWorker.fltrDipEmergenceInLast8Days;

            // MainWorker holds fractions and the boxes show percents. No format is given, so
            // fractional percents survive a round trip: 0.154 shows as "15.4".
            txt9MoTrendVar.Text = (MainWorker.fltr9MOTrendVar * 100).ToString();
            txtLineOfBestFit.Text = (MainWorker.fltrLineOfBestFitVal * 100).ToString();
            // The momentum score is kept as entered rather than as a fraction, so it is not scaled
            // here or when saved.
            txtMom.Text = MainWorker.fltrMomentumScore.ToString();
            chkPriceLT20DayMA.Checked = MainWorker.fltrPriceLT20DaySMA;

            txtBelowMovingAvg.Text = (MainWorker.fltrPercentBelow20DayMA * 100).ToString();
            txtBelowLineOfBestFit.Text = (MainWorker.fltrPercentBelowLoBF * 100).ToString();

            // The direction flag has no control of its own, so the button caption is the only
            // place it shows.
            SetLoBFButtonDirection();

            // Called last, after every control holds its value; 309 by 633 matches the client size
            // set in InitializeComponent.
            FormResize.Resize(this, 0, 0, 309, 633, true, true, "", false);
        }

        /// <summary>
        /// Also called directly by btnCalculate_Click with null event args; nothing here reads e,
        /// so any change that does must allow for null.
        /// </summary>
        private void frmFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save the flags when the form closes
            MainWorker.fltrPositive90DayOBV = chk90DayOBV.Checked;
            MainWorker.fltrMomentumRequired = chkMomentumScore.Checked;
            MainWorker.fltrPriceGT200DayMA = chk200DayMovingAvg.Checked;
            MainWorker.fltrPriceGT50DayMA = chk50DayMovingAvg.Checked;
            MainWorker.fltr9MOTrendRequired = chkTrendVariance.Checked;
            MainWorker.fltrAroonGreen = chkAroon.Checked;
            MainWorker.fltrPriceBelowLineOfBestFit = chkBelowLineOfBestFit.Checked;
            MainWorker.fltrOnLineOfBestFitReturn = chkLineOfBestFitReturn.Checked;
            MainWorker.fltrRequireOBV20DayAvgAt12MonthPeak = chk20DayOVBAvgAt1YRMax.Checked;
            MainWorker.fltrDipEmergenceInLast8Days = chkDipEmergenceInLast8Days.Checked;
            MainWorker.fltrPriceLT20DaySMA = chkPriceLT20DayMA.Checked;

            // convert variance to decimal
            double d = 15;
            // TryParse sets d to 0 on failure, which wipes the earlier default, so it is restored
            // here: an empty box or "abc" gives 15, stored as 0.15, while "20" gives 0.2. Parsing
            // follows the current culture's decimal separator.
            if (!double.TryParse(txt9MoTrendVar.Text, out d)) d = 15;
            MainWorker.fltr9MOTrendVar = d / 100;

            d = 15;
            if (!double.TryParse(txtLineOfBestFit.Text, out d)) d = 15;
            MainWorker.fltrLineOfBestFitVal = d / 100;

            // Same fallback pattern with 1.1, but the result is stored without dividing by 100.
            d = 1.1;
            if (!double.TryParse(txtMom.Text, out d)) d = 1.1;
            MainWorker.fltrMomentumScore = d;

            d = 0;
            // No fallback here: an entry that won't parse leaves d at 0 from TryParse, so this
            // filter value becomes 0.
            double.TryParse(txtBelowMovingAvg.Text, out d);
            MainWorker.fltrPercentBelow20DayMA = d / 100;

            d = 0;
            double.TryParse(txtBelowLineOfBestFit.Text, out d);
            MainWorker.fltrPercentBelowLoBF = d / 100;

        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // Copies the current controls into MainWorker first so the dialog opened next works
            // from them; this form itself stays open.
            frmFilter_FormClosing(sender, null);

            frmAroon frmAroon = new frmAroon();
            frmAroon.ShowDialog();
        }

        /// <summary>
        /// Shows "&gt;" when fltr9MoTrendVarGreaterThan is true and "&lt;" otherwise; call it after
        /// every change to that flag so the caption and the flag agree.
        /// </summary>
        private void SetLoBFButtonDirection()
        {
            if (MainWorker.fltr9MoTrendVarGreaterThan)
                btnLoBFGreaterThan.Text = ">";

            else
                btnLoBFGreaterThan.Text = "<";
        }

        /// <summary>
        /// Preset that sets every criterion control and the direction flag. The flag reaches
        /// MainWorker immediately, while the other values wait for the next save. Focus moves to
        /// Find! so pressing Enter runs the search.
        /// </summary>
        private void btnMom_Click(object sender, EventArgs e)
        {
            chk90DayOBV.Checked = true;
            chkMomentumScore.Checked = true;
            chk200DayMovingAvg.Checked = true;
            chk50DayMovingAvg.Checked = true;
            chkTrendVariance.Checked = true;
            chkAroon.Checked = true;
            chkBelowLineOfBestFit.Checked = true;
            chkLineOfBestFitReturn.Checked = true;
            chk20DayOVBAvgAt1YRMax.Checked = true;
            chkDipEmergenceInLast8Days.Checked = false;

            txtMom.Text = "1.1";
            txt9MoTrendVar.Text = "15";
            txtLineOfBestFit.Text = "15";
            txtBelowLineOfBestFit.Text = "0";
            txtBelowMovingAvg.Text = "0";
            MainWorker.fltr9MoTrendVarGreaterThan = true;
            SetLoBFButtonDirection();

            chkPriceLT20DayMA.Checked = false;
            btnDone.Focus();
        }

        /// <summary>
        /// Unlike Momentum, this preset turns off the moving-average, Aroon and OBV-peak checks,
        /// turns on dip emergence, and uses 3 percent below the line of best fit.
        /// </summary>
        private void btnDipEmerge_Click(object sender, EventArgs e)
        {
            chk90DayOBV.Checked = true;
            chkMomentumScore.Checked = true;
            chk200DayMovingAvg.Checked = false;
            chk50DayMovingAvg.Checked = false;
            chkTrendVariance.Checked = true;
            chkAroon.Checked = false;
            chkBelowLineOfBestFit.Checked = true;
            chkLineOfBestFitReturn.Checked = true;
            chk20DayOVBAvgAt1YRMax.Checked = false;
            chkDipEmergenceInLast8Days.Checked = true;

            txtMom.Text = "1.1";
            txt9MoTrendVar.Text = "15";
            txtLineOfBestFit.Text = "15";
            txtBelowLineOfBestFit.Text = "3";
            txtBelowMovingAvg.Text = "0";
            MainWorker.fltr9MoTrendVarGreaterThan = true;
            SetLoBFButtonDirection();

            chkPriceLT20DayMA.Checked = false;
            btnDone.Focus();
        }

        /// <summary>
        /// Leaves all five text boxes unchanged, so thresholds from earlier edits or presets carry
        /// through into the next save.
        /// </summary>
        private void btnAroon_Click(object sender, EventArgs e)
        {
            chk90DayOBV.Checked = true;
            chkMomentumScore.Checked = false;
            chk200DayMovingAvg.Checked = false;
            chk50DayMovingAvg.Checked = false;
            chkTrendVariance.Checked = false;
            chkAroon.Checked = true;
            chkBelowLineOfBestFit.Checked = false;
            chkLineOfBestFitReturn.Checked = false;
            chk20DayOVBAvgAt1YRMax.Checked = false;
            chkDipEmergenceInLast8Days.Checked = false;
            MainWorker.fltr9MoTrendVarGreaterThan = true;
            SetLoBFButtonDirection();

            chkPriceLT20DayMA.Checked = false;
            btnDone.Focus();
        }

        /// <summary>
        /// The only preset that flips the direction to "&lt;" and uses a negative slope: "-15" is
        /// later stored as -0.15.
        /// </summary>
        private void btnBottomFish_Click(object sender, EventArgs e)
        {
            chk90DayOBV.Checked = true;
            chkMomentumScore.Checked = false;
            chk200DayMovingAvg.Checked = false;
            chk50DayMovingAvg.Checked = true;
            chkTrendVariance.Checked = false;
            chkAroon.Checked = false;
            chkBelowLineOfBestFit.Checked = false;
            chkLineOfBestFitReturn.Checked = true;
            chk20DayOVBAvgAt1YRMax.Checked = false;
            chkDipEmergenceInLast8Days.Checked = false;

            txtMom.Text = "1.1";
            txt9MoTrendVar.Text = "15";
            txtLineOfBestFit.Text = "-15";
            txtBelowLineOfBestFit.Text = "3";
            txtBelowMovingAvg.Text = "0";

            MainWorker.fltr9MoTrendVarGreaterThan = false;
            SetLoBFButtonDirection();

            chkPriceLT20DayMA.Checked = false;
            btnDone.Focus();
        }

        /// <summary>
        /// The only preset that checks chkPriceLT20DayMA, paired with a 1 percent figure in
        /// txtBelowMovingAvg.
        /// </summary>
        private void btnMomVol_Click(object sender, EventArgs e)
        {
            chk90DayOBV.Checked = true;
            chkMomentumScore.Checked = true;
            chk200DayMovingAvg.Checked = true;
            chk50DayMovingAvg.Checked = false;
            chkTrendVariance.Checked = true;
            chkAroon.Checked = false;
            chkBelowLineOfBestFit.Checked = true;
            chkLineOfBestFitReturn.Checked = true;
            chk20DayOVBAvgAt1YRMax.Checked = false;
            chkDipEmergenceInLast8Days.Checked = false;

            txtMom.Text = "1.1";
            txt9MoTrendVar.Text = "15";
            txtLineOfBestFit.Text = "15";
            txtBelowLineOfBestFit.Text = "3";
            txtBelowMovingAvg.Text = "1";
            MainWorker.fltr9MoTrendVarGreaterThan = true;
            SetLoBFButtonDirection();

            chkPriceLT20DayMA.Checked = true;
            btnDone.Focus();
        }

        /// <summary>
        /// Every numeric box sends its key presses to the same helper with the same flag, so all
        /// five filter typed input alike.
        /// </summary>
        private void txtMom_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForceDecimal(e, true);
        }

        private void txt9MoTrendVar_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForceDecimal(e, true);
        }

        private void txtLineOfBestFit_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForceDecimal(e, true);
        }

        /// <summary>
        /// Writes the flipped flag straight to MainWorker, so it stays changed even if no save
        /// follows. For example, true becomes false and the caption turns to "&lt;".
        /// </summary>
        private void btnLoBFGreaterThan_Click(object sender, EventArgs e)
        {
            if (MainWorker.fltr9MoTrendVarGreaterThan)
                MainWorker.fltr9MoTrendVarGreaterThan = false;

            else
                MainWorker.fltr9MoTrendVarGreaterThan = true;

            SetLoBFButtonDirection();
            btnDone.Focus();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close() still raises FormClosing, which copies the controls into MainWorker with
            // cancel already set.
            cancel = true;
            Close();
        }

        private void txtBelowMovingAvg_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForceDecimal(e, true);
        }

        private void txtBelowLineOfBestFit_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForceDecimal(e, true);

        }

    }
}
