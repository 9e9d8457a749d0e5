// A stand-in for Unity, the host program: loads textures from Resources/<name>.png beside the program
// (their width and height only) and gives silent clips for sounds.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : class
        {
            return (T)Load(path, typeof(T));
        }

        public static object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(AudioClip))
            {
                return new AudioClip { name = path };
            }
            if (systemTypeInstance == typeof(Texture2D) || systemTypeInstance == typeof(Texture))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
                if (!File.Exists(file))
                {
                    return null;
                }
                byte[] header = new byte[24];
                using (FileStream stream = File.OpenRead(file))
                {
                    stream.ReadExactly(header, 0, header.Length);
                }
                // The IHDR chunk holds the width and height, big-endian, at bytes 16 to 23.
                return new Texture2D(ReadBigEndian(header, 16), ReadBigEndian(header, 20)) { name = path };
            }
            return null;
        }

        private static int ReadBigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }
    }
}
