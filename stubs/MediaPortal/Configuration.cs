// Stand-in of the media-center host (not the real host): its folder configuration.
// Every folder lies under one base folder, set by the host's --base argument, by the
// MP_BASE_DIR environment variable or, failing both, the current directory.
using System;
using System.IO;

namespace MediaPortal.Configuration
{
    public static class Config
    {
        public enum Dir
        {
            Base,
            Config,
            Language,
            Skin,
            Plugins,
            Log,
            Cache,
            Thumbs
        }

        private static string baseFolder = Environment.GetEnvironmentVariable("MP_BASE_DIR");

        public static string BaseFolder
        {
            get { return string.IsNullOrEmpty(baseFolder) ? Directory.GetCurrentDirectory() : baseFolder; }
            set { baseFolder = value; }
        }

        public static string GetFolder(Dir directory)
        {
            // The settings files (Config) lie in the base folder itself.
            string folder = directory == Dir.Base || directory == Dir.Config
                ? BaseFolder
                : Path.Combine(BaseFolder, directory.ToString().ToLowerInvariant());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string GetFile(Dir directory, string fileName)
        {
            return Path.Combine(GetFolder(directory), fileName);
        }

        public static string GetSubFolder(Dir directory, string subFolder)
        {
            return Path.Combine(GetFolder(directory), subFolder);
        }
    }
}
