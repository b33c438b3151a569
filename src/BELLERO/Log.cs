/*
 * Static logging entry points for a file path, strings or an exception; each method returns at
 * once without using its argument.
 */
using System;

namespace BELLERO
{
    public class Log
    {
        public static void Open(string path)
        {
        }

        public static void OpenInApplicationData(string path)
        {
        }

        public static void Close()
        {
        }

        public static void Write(string str)
        {
        }

        public static void Puts(string str)
        {
        }

        public static void Puts(Exception e)
        {
        }
    }
}
