/*
 * Loads a list of function settings from NewMainFunC.xml by reading the file as text and
 * deserializing it with XmlSerializer into a FunCs object. Both methods catch and log every
 * exception, so callers get an empty list or default(T) instead of an error.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizFunC
    {
        public static List<FunCSet> GetFunCSet()
        {
            List<FunCSet> setlist = new List<FunCSet>();
            try
            {
                // The path is built from the process's current working directory, not from the
                // executable's folder.
                string xmlPath = Environment.CurrentDirectory + "\\NewMainFunC.xml";
                if (!File.Exists(xmlPath))
                {
                    return setlist;
                }

                string json = System.IO.File.ReadAllText(xmlPath);
                FunCs funCs = BizFunC.XmlToModel<FunCs>(json);

                // If deserializing failed, funCs is null and this line throws; the catch then logs
                // it and the empty list is returned.
                setlist = funCs.FunCSet;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizFunC), ex);
            }

            return setlist;
        }

        public static T XmlToModel<T>(string xml)
        {
            try
            {
                // Strips the XML declaration before the text is given to the serializer.
                xml = Regex.Replace(xml, "<\\?xml*.*?>", "", RegexOptions.IgnoreCase);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                using (StringReader sr = new StringReader(xml))
                {
                    return (T)xmlSerializer.Deserialize(sr);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizFunC), ex);
            }
            // Reached only when deserializing threw, so a failure returns null for reference
            // types.
            return default(T);
        }
    }
}
