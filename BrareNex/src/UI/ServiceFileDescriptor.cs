/*
 * Describes one file in an upgrade download: an ID, an action that defaults to "C", a tag, a sort
 * priority, a custom string, and high and low three-part version bounds in which -1 marks a part
 * as unset. Compare orders descriptors by priority, and CompareVersions compares two three-part
 * versions such as these bounds.
 */
using Melsator.Finance;

namespace BrareNex.UI
{
    #region 文件升级服务文件下载对像类

    internal class ServiceFileDescriptor
    {
        #region Content
        public int iPriority;

        public string sID = "";
        public string sAction = "C";
        public string sTag = "";

        //用于区分升级时文件版本，如果任何一个版本号为-1 则与此域无关。
        public int iHighVersion0 = -1;
        //用于区分升级时文件版本，如果任何一个版本号为-1 则与此域无关。
        public int iHighVersion1 = -1;
        //用于区分升级时文件版本，如果任何一个版本号为-1 则与此域无关。
        public int iHighVersion2 = -1;

        //用于区分升级时文件版本，如果任何一个版本号为-1 则与此域无关。
        public int iLowVersion0 = -1;
        //用于区分升级时文件版本，如果任何一个版本号为-1 则与此域无关。
        public int iLowVersion1 = -1;
        //用于区分升级时文件版本，如果任何一个版本号为-1 则与此域无关。
        public int iLowVersion2 = -1;

        //自定义参数
        public string sCustom1 = "";

        #endregion

        #region Methods

        public ServiceFileDescriptor()
        {
        }

        public ServiceFileDescriptor(string id, string action, string tag, int priority)
        {
            iPriority = priority;
            sID = id;
            sAction = action;
            sTag = tag;
        }

        /// <summary>
        /// Returns the sign of o1.iPriority minus o2.iPriority, so as a sort comparison it puts
        /// lower priorities first; equal priorities give 0.
        /// </summary>
        public static int Compare(ServiceFileDescriptor o1, ServiceFileDescriptor o2)
        {
            if (o1.iPriority > o2.iPriority)
                return 1;
            else if (o1.iPriority < o2.iPriority)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// The first unequal part decides. A -1 in either version at a checked part returns 0 at
        /// once and skips later parts, e.g. (1,2,-1) vs (1,3,5) gives -1, but (1,-1,9) vs (1,4,0)
        /// gives 0.
        /// </summary>
        public static int CompareVersions(int i0, int i1, int i2, int j0, int j1, int j2)
        {
            if (i0 != -1 && j0 != -1)
            {
                if (i0 > j0)
                    return 1;
                if (i0 < j0)
                    return -1;
            }
            else
                return 0;
            if (i1 != -1 && j1 != -1)
            {
                if (i1 > j1)
                    return 1;
                if (i1 < j1)
                    return -1;
            }
            else
                return 0;
            if (i2 != -1 && j2 != -1)
            {
                if (i2 > j2)
                    return 1;
                if (i2 < j2)
                    return -1;
            }
            else
                return 0;
            return 0;
        }
        #endregion
    }
    #endregion
}
