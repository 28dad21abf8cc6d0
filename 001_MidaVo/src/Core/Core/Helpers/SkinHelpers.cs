/*
 * Saves the shared skin to an XML file and reads a Skin back from one, using XmlSerializer in both
 * directions. Neither method lets an exception escape: export reports failure as false, and import
 * falls back to a newly constructed Skin.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Android.Content;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using MidaVo.Core.Core.Model;
using MidaVo.Core.Model;


namespace MidaVo.Core.Core.Helpers
{
    public class SkinHelpers
    {
    }

    public class SkinManager
    {
        public static bool ExportCurrentSkinToXML(string xmlFile)
        {
            try
            {
                XmlSerializer SerializerObj = new XmlSerializer(typeof (Skin));
                var WriteFileStream = new StreamWriter(xmlFile);
                // Writes SharedModel.skin, the skin currently held in shared state.
                SerializerObj.Serialize(WriteFileStream, SharedModel.skin);
                WriteFileStream.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static Skin ImportCurrentSkinFromXML(string xmlFile)
        {
            Skin _newSkin = new Skin();

            try
            {
                var s2 = new StreamReader(xmlFile);
                var s = s2.ReadToEnd();
                var reader = new StringReader(s);
                var ser = new XmlSerializer(typeof (Skin));
                // DTD processing is prohibited and no resolver is set, so a document containing a
                // DTD throws and the default Skin is returned.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                _newSkin = (Skin) ser.Deserialize(XmlReader.Create(reader, settings));
                s2.Close();

                return _newSkin;
            }

            catch (Exception)
            {
                return _newSkin;
            }
        }
    }
}
