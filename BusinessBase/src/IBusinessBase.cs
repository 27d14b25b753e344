using System.Xml.Linq;

namespace BusinessBase
{
    /// <summary>
    /// What a business record or list of records offers its parent: new/changed/valid flags and XML export and import.
    /// </summary>
    public interface IBusinessBase
    {
        bool IsNew { get; }
        bool IsDirty { get; }
        bool IsValid { get; }
        void MarkClean();
        void MarkDirty();
        void MarkDirty(string PropertyName);
        void MarkNew();
        void MarkOld();
        XElement OutputXML();
        void InputXML(XElement InputNode);
    }
}
