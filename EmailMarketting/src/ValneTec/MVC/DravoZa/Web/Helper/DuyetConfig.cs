/*
 * Looks up name/value pairs in Content\DuyetConfig.xml under the application base folder. Load
 * reads the file again on each call and matches Row elements whose Name child equals the tag. It
 * returns the first match as a new object, or null when none match.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ValneTec.MVC.DravoZa.Web.Helper
{
    public class DuyetConfig
    {
        public string Name { get; set; }
        public string Value { get; set; }


        public DuyetConfig Load(string TagName)
        {
            string filePath = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Content\\DuyetConfig.xml");
            XDocument root = XDocument.Load(filePath);
            // A Row lacking a Name or Value child makes Element return null, so reading Value on
            // it throws.
            var NodeList = from xElem in root.Descendants("Row")
                           where xElem.Element("Name").Value == TagName
                           select new DuyetConfig
                           {
                               Name = xElem.Element("Name").Value,
                               Value = xElem.Element("Value").Value

                               
                           };
            return NodeList.FirstOrDefault();
        }
       
       
    }
}
