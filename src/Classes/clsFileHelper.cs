using System;
using System.IO;


namespace Helper
{
    public class clsFileHelper
    {

         /// <summary>
         /// temppath is joined as-is, so it must end with a separator. Returns an empty string if
         /// decoding or writing fails.
         /// </summary>
         public string save_temp_file(string data, string dokumentid, string temppath, string extension)
        {
            //создадим уникальное имя файла

            string s_file = temppath + DateTime.Now.ToString("yyyyMMddhhmmss") + "_" + dokumentid + "." + extension;
            try
            {
                //Файл с текстом
                var b = Convert.FromBase64String(data);
                // An existing file with the same name is overwritten.
                File.WriteAllBytes(s_file, b);
                return s_file;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Сохранение в файл строки в формате Base64
        /// </summary>
        /// <param name="Base64String"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool SaveBase64ToFile(string Base64String, string filename)
        {
            try
            {
                //Файл с текстом
                var b = Convert.FromBase64String(Base64String);
               // Overwrites an existing file. Any decode or IO error returns false.
               File.WriteAllBytes(filename, b);
                return true;
            }
            catch
            {
                return false;
            }
        }
            /// <summary>
            /// Формирование потока из строки
            /// </summary>
            /// <param name="s"></param>
            /// <returns></returns>
            public Stream GenerateStreamFromString(string s)
            {
                MemoryStream stream = new MemoryStream();
                // The writer is left undisposed because disposing it would close the stream
                // returned.
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(s);
                // Flush pushes buffered text into the stream before rewinding.
                writer.Flush();
                // Rewinds so the caller reads from the first byte.
                stream.Position = 0;
                return stream;
            }


            /// <summary>
            /// Загрузка файла с конвертацией в Base64
            /// </summary>
            /// <param name="filename"></param>
            /// <returns></returns>
            public string Base64FromFile(string filename)
            {
                // Loads the whole file into memory. A missing file throws.
                byte[] byteArray = File.ReadAllBytes(filename);
                return Convert.ToBase64String(byteArray);
            }

        


    }
}
