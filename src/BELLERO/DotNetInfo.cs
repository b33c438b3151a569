/*
 * Reads the executing assembly's runtime version string once into a static singleton and takes the
 * major version from its second character.
 */
namespace BELLERO
{
    using System.Windows.Forms;


    public class DotNetInfo
    {
        public string RuntimeVersion;
        public int MajorRuntimeVersion;

        public DotNetInfo()
        {
            RuntimeVersion = System.Reflection.Assembly.GetExecutingAssembly().ImageRuntimeVersion;
            // Falls back to 1 when the string is shorter than two characters. Otherwise
            // "v4.0.30319" gives '4' - '0' = 4. Only a single-digit major version is read.
            MajorRuntimeVersion = 1;
            if (RuntimeVersion.Length >= 2)
                MajorRuntimeVersion = RuntimeVersion[1] - '0';
        }
        
        
        public static DotNetInfo Get
        {
            get { return singleton; }
        }


        protected static DotNetInfo singleton = new DotNetInfo();
    }
}
