/*
 * Creates, saves and reads shortcut files, choosing between an internet shortcut and a shell link
 * from whether the path ends in ".url". CreateShortcutFile and TargetFromPath use the plain
 * factory, while CreateShortcutFileEx uses the extended one. The extended factory configures
 * SpecialFnameFirst on a ShellLinkEx for non-.url paths only. Every shortcut object is disposed
 * through using after a single save or load.
 */
using System;

namespace BELLERO
{
    public static class ShortcutUtil
    {
        public static IShortcutFile CreateInstance( bool isUri )
        {
            if( isUri )
                return InternetShortcut.CreateInstance();
            else
                return ShellLink.CreateInstance();
        }

        /// <summary>
        /// For a .url path specialFnameFirst is not applied; only ShellLinkEx receives it.
        /// </summary>
        public static IShortcutFile CreateInstanceEx( bool isUri, string specialFnameFirst )
        {
            if( isUri )
                return InternetShortcut.CreateInstance();

            ShellLinkEx shell = ShellLinkEx.CreateInstance();
            shell.SpecialFnameFirst = specialFnameFirst;

            return shell;
        }

        public static bool IsUri( string path )
        {
            return PathUtil.EndsWith( path, ".url" );
        }

        public static void CreateShortcutFile( string path, string target )
        {
            bool    isUri;

            isUri = IsUri( path );

            using( IShortcutFile shortcut = CreateInstance( isUri ) )
            {
                shortcut.TargetPath = target;
                shortcut.Save( path );
            }
        }

        public static void CreateShortcutFileEx( string path, string target, string specialFnameFirst )
        {
            bool    isUri;

            isUri = IsUri( path );

            using( IShortcutFile shortcut = CreateInstanceEx( isUri, specialFnameFirst ) )
            {
                shortcut.TargetPath = target;
                shortcut.Save( path );
            }
        }

        /// <summary>
        /// Loads the existing file with the type chosen from its extension and returns its target.
        /// </summary>
        public static string TargetFromPath( string path )
        {
            bool    isUri;

            isUri = IsUri( path );

            using( IShortcutFile shortcut = CreateInstance( isUri ) )
            {
                shortcut.Load( path );
                return shortcut.TargetPath;
            }
        }
    }
}
