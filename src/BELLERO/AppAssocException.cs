/*
 * Reports failures to associate or dissociate file extensions with the application. It holds a
 * base message and one list of failed extensions for each direction. Merge gathers the lists from
 * further failures into one instance, and Message rebuilds the text on every read from the base
 * message and both lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELLERO.Properties;
namespace BELLERO {
public class AppAssocException : Exception {
    public string BaseMessage;
    public List<string> FailedToAssocExts = new List<string>();
    public List<string> FailedToDissocExts = new List<string>();
    public AppAssocException(string msg)
        : base() {
        BaseMessage = msg;
    }
    public AppAssocException(string msg, string ext, bool assoc) {
        BaseMessage = msg;
        if (assoc) {
            FailedToAssocExts.Add(ext);
        } else {
            FailedToDissocExts.Add(ext);
        }
    }
    public AppAssocException(string msg, string ext, bool assoc,
        Exception innerException)
        : base("", innerException) {
        BaseMessage = msg;
        if (assoc) {
            FailedToAssocExts.Add(ext);
        } else {
            FailedToDissocExts.Add(ext);
        }
    }
    public override string Message {
        get {
            // With no failed extension in either list, the base message is returned alone, without
            // trailing line breaks.
            if (FailedToAssocExts.Count <= 0 && FailedToDissocExts.Count <= 0) {
                return BaseMessage;
            }
            StringBuilder buf = new StringBuilder();
            buf.Append(BaseMessage);
            // One failed association of "jpg" gives BaseMessage, a blank line, then the
            // association line listing "jpg".
            buf.Append("\r\n");
            if (FailedToAssocExts.Count > 0) {
                buf.Append("\r\n");
                buf.Append(string.Format(Resources.StringErrFailedToAssocs,
                    FormatExts(FailedToAssocExts)));
            }
            if (FailedToDissocExts.Count > 0) {
                buf.Append("\r\n");
                buf.Append(string.Format(Resources.StringErrFailedToDissocs,
                    FormatExts(FailedToDissocExts)));
            }
            return buf.ToString();
        }
    }
    /// <summary>
    /// Only the lists are copied; the base message and inner exception of e are not kept.
    /// </summary>
    public void Merge(AppAssocException e) {
        FailedToAssocExts.AddRange(e.FailedToAssocExts);
        FailedToDissocExts.AddRange(e.FailedToDissocExts);
    }
    /// <summary>
    /// ["jpg","png"] gives "jpg, png"; an empty list gives an empty string.
    /// </summary>
    public string FormatExts(List<string> exts) {
        StringBuilder buf = new StringBuilder();
        int count = exts.Count;
        for (int i = 0; i < count; i++) {
            if (i > 0) { buf.Append(", "); }
            buf.Append(exts[i]);
        }
        return buf.ToString();
    }
}
}
