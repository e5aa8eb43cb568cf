using System.Xml.Linq;

namespace BRARETRO.Tests.Master
{
    // What the Master tests share: a field of a record that a Get method returns as XML.
    static class MasterTestData
    {
        public static string Field(XElement record, string name)
        {
            return record.Elements().First(e => e.Name.LocalName == name).Value;
        }
    }
}
