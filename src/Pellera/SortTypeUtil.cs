using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;
using Pellera.Properties;
using BELLERO;
using System.Management;
using System.Security.Cryptography;
using System.Xml.Xsl;

#if TRIAL
using BELLERO.BrowserHelper;
#endif

namespace Pellera
{
	// SortType の補助
	static class SortTypeUtil
	{
		public static bool NeedImageInfo(SortType type)
		{
			switch (type)
			{
                case SortType.ImageSize:
                case SortType.ImageSizeRev:
                case SortType.Ratio:
                case SortType.RatioRev:
                    return true;
                default:
                    return false;
            }
        }
    }
}
