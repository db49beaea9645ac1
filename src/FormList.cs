using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
   /// <summary>
   /// Holds only the shared static list; there are no instance members.
   /// </summary>
   public class FormList
    {

        /// <summary>
        /// Static, so every form shares one list for the life of the process; it starts empty.
        /// </summary>
        public static List<VariablesFormList> Formlist = new List<VariablesFormList>();

    }


    /// <summary>
    /// VariablesFormList:Class contains information relevant to each form in the solution.
    /// This includes the original form size and other variables such as Manual Size (X and Y) for making the Form bigger or smaller
    /// as well as ForceFullSize overriding all other settings or ForceNormalFontSize overriding the user preferences for a specific form.
    /// </summary>
    public class VariablesFormList
    {
        public string formName;
        public int originalWidth;
        public int originalHeight;
        public int FormStartingClientSizeWidth;
        public int FormStartingClientSizeHeight;
        public int ManualFormStartingResizeClientSizeWidth = 0;
        public int ManualFormStartingResizeClientSizeHeight = 0;
        public double currentFontScale;
        public int refScreenWorkingAreaWidth;
        public int refScreenWorkingAreaHeight;
        public bool ForceFullSize;
        public int fontBehavior;
        /// <summary>
        /// The LastUsed fields start negative, while the Manual sizes above start at 0.
        /// </summary>
        public int LastUsedLeft = -99999;
        public int LastUsedTop = -99999;
        public int LastUsedWidth = -1;
        public int LastUsedHeight = -1;
        public int LastUsedMonitorWidth = -1;
        public int LastUsedMonitorHeight = -1;
        public bool KeepHeightWidthRatioIfNotFullScreen;
        public bool ForceNormalFontSize;
        public string pathToSettingsLocationFile;
    }



}
