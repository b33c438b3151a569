using System;
using System.Reflection;
using BELLERO;

namespace BELLERO {
  public class ReflectionUtil {
    /// <summary>
    /// Returns null when the attribute is absent.
    /// </summary>
    public static T GetAttribute<T>() where T : Attribute {
      return (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
    }

    public static string AssemblyProduct() {
      //Project->Properties->Application->AssemblyInformation で変更
      AssemblyProductAttribute version = GetAttribute<AssemblyProductAttribute>();
      // Throws NullReferenceException if the assembly has no AssemblyProduct attribute.
      return version.Product;
    }

    public static Version AssemblyVersion() {
      //Project->Properties->application->AssemblyInformation で変更
      Assembly assembly = Assembly.GetExecutingAssembly();
      return assembly.GetName().Version;
    }

    public static string AssemblyGuid() {
      Assembly myAssembly = Assembly.GetExecutingAssembly();
      var attribute = (Attribute.GetCustomAttribute(myAssembly, typeof(System.Runtime.InteropServices.GuidAttribute))
                       as System.Runtime.InteropServices.GuidAttribute);
      // Throws NullReferenceException if the assembly has no Guid attribute.
      return attribute.Value;
    }
  }

  public class PathTraitsWindows : PathTraits {
    /// <summary>
    /// The platform's separator: a backslash on Windows, and '/' where Mono on Linux gives its
    /// paths with it; the meaning of the true flag is defined by PathTraits.
    /// </summary>
    public PathTraitsWindows() : base(System.IO.Path.DirectorySeparatorChar, true) { }
  }
}
