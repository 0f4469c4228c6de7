// Stand-in for the maker's CSharpNovelDataItemDllBridgeNameSpace library, done with System.Xml: a data
// item is an XML element, its sub items are its child elements, its value is its text and its
// attributes are the element's.
using System.Xml;

namespace CSharpNovelDataItemDllBridgeNameSpace
{
    public interface IDataItem
    {
        IDataItem GetSubItem(string name);
        IDataItem GetSubItem(uint index);
        uint GetSubItemCount();
        string GetValue();
        string GetAttribute(string name);
        bool SetAttribute(string name, string value);
        void AddAttribute(string name, string value);
    }

    public static class CDataItemBuilder
    {
        /// <summary>
        /// Returns the item of the file's root element, or null when the file is missing or is not XML.
        /// </summary>
        public static IDataItem LoadFile(string strFile)
        {
            IDataItem ret = null;
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(strFile);
                ret = new CXmlDataItem(document.DocumentElement);
            }
            catch (System.Exception e) when (e is System.IO.IOException || e is XmlException || e is System.UnauthorizedAccessException)
            {
            }
            return ret;
        }
    }

    internal class CXmlDataItem : IDataItem
    {
        private XmlElement _Element;

        public CXmlDataItem(XmlElement element)
        {
            _Element = element;
        }

        public IDataItem GetSubItem(string name)
        {
            XmlElement subElement = _Element[name];
            return subElement != null ? new CXmlDataItem(subElement) : null;
        }

        public IDataItem GetSubItem(uint index)
        {
            XmlNodeList subElements = _Element.SelectNodes("*");
            return index < subElements.Count ? new CXmlDataItem((XmlElement)subElements[(int)index]) : null;
        }

        public uint GetSubItemCount()
        {
            return (uint)_Element.SelectNodes("*").Count;
        }

        public string GetValue()
        {
            return _Element.InnerText;
        }

        /// <summary>
        /// Returns null when the attribute is missing.
        /// </summary>
        public string GetAttribute(string name)
        {
            string ret = null;
            if (_Element.HasAttribute(name))
            {
                ret = _Element.GetAttribute(name);
            }
            return ret;
        }

        /// <summary>
        /// Changes an attribute that exists; a missing one is left missing and false is returned.
        /// </summary>
        public bool SetAttribute(string name, string value)
        {
            bool ret = false;
            if (_Element.HasAttribute(name))
            {
                _Element.SetAttribute(name, value);
                ret = true;
            }
            return ret;
        }

        public void AddAttribute(string name, string value)
        {
            _Element.SetAttribute(name, value);
        }
    }
}
