/*
 * Exception carrying a title, a numeric return value and the paths that failed. Its Message puts
 * at most ten of those paths under the title.
 */
namespace BELLERO {

using System;
using System.Collections.Generic;
using System.Text;


public class SHFileOperationException : Exception
{
    public int ReturnValue;
    public List<string> ErrPathes;

    public string Title = "";

    public SHFileOperationException(string Title, int ReturnValue,
                                    List<string> ErrPathes)
    {
        this.Title = Title;
        this.ReturnValue = ReturnValue;
        this.ErrPathes = ErrPathes;
    }

    public override string Message
    {
        get {
            StringBuilder s = new StringBuilder();
            s.Append(Title);

            // With no path list, the message is only the title, with no blank line after it.
            if (ErrPathes == null) {
                return s.ToString();
            }
            s.Append("\n");
            
            int count = ErrPathes.Count;
            // Caps the listing at ten paths; e.g. with 14 paths the first 10 are printed, followed
            // by a "..." line.
            int count2 = Math.Min(10, count);
            for (int i = 0; i < count2; i++) {
                s.Append("\n");
                s.Append(ErrPathes[i]);
            }
            if (count2 < count) {
                s.Append("\n...");
            }
            return s.ToString();
        }
    }
}


}
