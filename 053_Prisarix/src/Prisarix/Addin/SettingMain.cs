/*
 * Stores the two static settings objects of Program as XML in a file beside the add-in DLL.
 * SaveSettings wraps them in an AddinSetting and overwrites the file; LoadSettings reads the file
 * back and assigns both, returning false instead of throwing when the file is missing or
 * unreadable.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace Prisarix.Addin
{
    public class SettingMain
    {

        public static string SettingFilePath()
        {
            // アドインのDLLが置かれている、パスを取得
            string myPath = Assembly.GetExecutingAssembly().Location;
            // The settings file has the same name as the add-in DLL with .xml, in the same folder.
            // For example, PrisarixAddin.dll uses PrisarixAddin.xml.
            string fname = Path.GetFileNameWithoutExtension(myPath) + ".xml";
            string iniPath = Path.Combine(Path.GetDirectoryName(myPath), fname);
            return iniPath;
        }

        /// <summary>
        /// Writes UTF-8 with a BOM and replaces any existing file; an I/O or serialization error is
        /// not caught here and reaches the caller, so true is returned only after a complete write.
        /// </summary>
        public static bool SaveSettings()
        {
            AddinSetting setting = new AddinSetting
            {
                AddinDefaultSetting = Program.DefaultSetting,
                AddinMethodSetting = Program.MethodSetting

            };
            // XmlSerializerオブジェクトを作成
            XmlSerializer serializer =
                new XmlSerializer(typeof(AddinSetting));
            //書き込むファイルを開く（UTF-8 BOM付き）
            using (StreamWriter sw = new StreamWriter(
                SettingFilePath(), false, new UTF8Encoding(true)))
            {
                //シリアル化し、XMLファイルに保存する
                serializer.Serialize(sw, setting);
            }

            return true;
        }
        public static bool LoadSettings()
        {
            try
            {
                string _path = SettingFilePath();
                // A missing file returns false and leaves the current settings in Program
                // untouched.
                if (!File.Exists(_path))
                {
                    return false;
                }


                AddinSetting setting = new AddinSetting();
                try
                {
                    XmlSerializer Serializer = new XmlSerializer(typeof(AddinSetting));
                    using (StreamReader Reader = new StreamReader(_path, new UTF8Encoding(true)))
                    {
                        setting = (AddinSetting)Serializer.Deserialize(Reader);
                    }
                }
                catch (System.Exception)
                {
                    // The rethrown exception is caught by the outer catch, so malformed XML also
                    // ends in false with the settings unchanged.
                    throw; // throw は例外のスタックトレースを置き換えない。
                }

                Program.DefaultSetting = setting.AddinDefaultSetting;
                Program.MethodSetting = setting.AddinMethodSetting;

                return true;
            }
            catch
            {
                return false;
            }


        }
    }
    // 設定クラスは分ける


    public class AddinSetting
    {
        /// <summary>
        /// When the file lacks one of the two elements, XmlSerializer keeps this initializer's
        /// fresh object instead of leaving the property null.
        /// </summary>
        public AddinDefaultSetting AddinDefaultSetting { get; set; } = new AddinDefaultSetting();
        public AddinMethodSetting AddinMethodSetting { get; set; } = new AddinMethodSetting();

    }
}
