using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
  public class MonitorList
    {
        
        /// <summary>
        /// Static, so the whole process shares one list; it starts empty.
        /// </summary>
        public static List<VariablesMonitorList> Monitorlist = new List<VariablesMonitorList>();

        
    }
    /// <summary>
    /// VariablesMonitorList:Class object containing the descriptive variables of the monitor including its size, 
    /// whether its the main monitor or not and monitor descriptive name. 
    /// </summary>
    public class VariablesMonitorList
    {
        public string deviceName;
        public string bounds;
        public string type;
        /// <summary>
        /// The working area is held both as a Rectangle and as the four workingArea ints; nothing
        /// here keeps them in step.
        /// </summary>
        public Rectangle workingArea;
        public string primaryScreen;
        public int X;
        public int Y;
        public int width;
        public int height;
        public int workingAreaX;
        public int workingAreaY;
        public int workingAreaWidth;
        public int workingAreaHeight;

    }


}
