/*
 * A WPF user control that shows a table of QC values built from a data-item template file.
 * LoadTableDataTemplateFile loads the template tree. UpdataDataGrid then builds a fresh DataTable
 * from the tree's "TableColumns" and "TableDatas" children and publishes it through QCDataTable,
 * whose PropertyChanged refreshes bindings. SetTableParam, HideValueData and SetValueData change
 * attributes of a named "TableDatas" child and rebuild the whole table. A template must be loaded
 * before these edits, because they read _TableDataItem directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Controls;

namespace NovelQCGeneralControl
{
    /// <summary>
    /// NovelQCValueTablePanel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class NovelQCValueTablePanel : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        public String QCValueTableDisplayName { get; set; } = "QC";
        
        public event PropertyChangedEventHandler PropertyChanged;

        protected string _TableDataTemplateFile = "";
        protected CSharpNovelDataItemDllBridgeNameSpace.IDataItem _TableDataItem = null;
        public CSharpNovelDataItemDllBridgeNameSpace.IDataItem TableDataItem { get => _TableDataItem; }

        private DataTable _QCDataTable = new DataTable();        
        /// <summary>
        /// The setter raises PropertyChanged on every assignment. Because UpdataDataGrid always
        /// assigns a new table, every rebuild reaches the bound grid.
        /// </summary>
        public DataTable QCDataTable
        {
            get { return _QCDataTable; }
            set { _QCDataTable = value; 
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("QCDataTable"));
            }
        }

        public NovelQCValueTablePanel()
        {
            InitializeComponent();            
            DataContext = this;
        }        

        /// <summary>
        /// The result is UpdataDataGrid's, which is false only when the loaded item is null.
        /// </summary>
        public bool LoadTableDataTemplateFile(string strTableDataTemplateFile)
        {
            bool ret = false;
            _TableDataItem = CSharpNovelDataItemDllBridgeNameSpace.CDataItemBuilder.LoadFile(strTableDataTemplateFile);
            _TableDataTemplateFile = strTableDataTemplateFile;
            ret = UpdataDataGrid();

            return ret;
        }
        /// <summary>
        /// paramColumn is an attribute name. It appears in the grid only if some "TableColumns"
        /// child has that name as its "Name" attribute. The row named paramName must exist, and the
        /// method always returns true.
        /// </summary>
        public bool SetTableParam( string paramName, string paramColumn, string param)
        {             
            var root = _TableDataItem.GetSubItem("TableDatas");
            var pItem = root.GetSubItem(paramName);
            pItem.SetAttribute(paramColumn, param);
            UpdataDataGrid();
            return true;
        }
        /// <summary>
        /// The flag is stored as "True" or "False", which UpdataDataGrid reads back with
        /// bool.TryParse. Returns false without rebuilding when either the table root or the named
        /// row is missing.
        /// </summary>
        public bool HideValueData(string dataName, bool IsHide = true)
        {
            bool ret = false;
            var root = _TableDataItem.GetSubItem("TableDatas");
            if (root != null)
            {
                var dataRoot = root.GetSubItem(dataName);
                if (dataRoot != null)
                {
                    string valueString = IsHide.ToString();
                    // If SetAttribute reports failure, the attribute is added instead, so the flag
                    // is written either way.
                    if (!dataRoot.SetAttribute("IsHide", valueString))
                    {
                        dataRoot.AddAttribute("IsHide", valueString);

                    }
                    ret = true;

                    UpdataDataGrid();
                }
            }

            return ret;
        }

        public bool SetValueData(string dataName,string dataValue)
        {
            bool ret = false;
            var root = _TableDataItem.GetSubItem("TableDatas");
            if(root!= null)
            {
                var dataRoot = root.GetSubItem(dataName);
                if (dataRoot!=null)
                {
                    // The value shows in the grid only if a "TableColumns" child has "DataValue"
                    // as its "Name".
                    dataRoot.SetAttribute("DataValue", dataValue);

                    float value;
                    string thresholdTxt = dataRoot.GetAttribute("Threshold");
                    if (thresholdTxt != null && thresholdTxt.Length > 0)
                    {
                        if (float.TryParse(dataValue, out value))
                        {
                            if (thresholdTxt[0] == '>')
                            {
                                float threshold = float.Parse(thresholdTxt.Substring(1));
                                if (value > threshold)
                                {
                                }
                            }
                            else if (thresholdTxt[0] == '<')
                            { }
                            else if (thresholdTxt[0] == '=')
                            { }
                        }

                    }                    
                    ret=true;

                    UpdataDataGrid();
                }
            }

            return ret;
        }                
        
        /// <summary>
        /// Each "TableColumns" child gives one column: its value becomes the header, and its "Name"
        /// attribute says which row attribute fills that column. For example, children
        /// "Item"/Name="DataName" and "Value"/Name="DataValue", plus a "TableDatas" child with
        /// DataName="Temp" and DataValue="3.2", give the row Temp | 3.2. Returns false and leaves
        /// QCDataTable untouched when no template is loaded.
        /// </summary>
        public  bool UpdataDataGrid()
        {
            bool ret = false;
            DataTable qcDataTable = new DataTable();

            if (_TableDataItem != null)
            {
                List<string> paramList = new List<string>();
                var root = _TableDataItem.GetSubItem("TableColumns");
                uint id = 0;
                for (id = 0; id < root.GetSubItemCount(); id++)
                {
                    string columnName = root.GetSubItem(id).GetValue();
                    // paramList keeps the same order as the columns, so paramList[j] fills column
                    // j below.
                    paramList.Add( root.GetSubItem(id).GetAttribute("Name"));
                    qcDataTable.Columns.Add(columnName);
                }

                var root2 = _TableDataItem.GetSubItem("TableDatas");
                for (uint i = 0; i < root2.GetSubItemCount(); i++)
                {
                    // A row is hidden only when IsHide parses as true; a missing or unparsable
                    // flag leaves it visible.
                    string IsHideTxt = root2.GetSubItem(i).GetAttribute("IsHide");
                    if (IsHideTxt != null)
                    {
                        bool IsHide = false;
                        if (bool.TryParse(IsHideTxt, out IsHide))
                        {
                            if (IsHide == true)
                            {
                                continue;
                            }
                        }
                    }

                    List<string> rowData = new List<string>();
                    DataRow row = qcDataTable.NewRow();

                    for (int j = 0; j < paramList.Count; j++)
                    {
                        string value = root2.GetSubItem(i).GetAttribute(paramList[j]);
                        row[j] = value;
                        if (value != null)
                        {
                            rowData.Add(value);
                        }
                        else
                        {
                            
                            rowData.Add("");
                        }
                    }
                    qcDataTable.Rows.Add(row);
                }
                // The table is published only after it is fully built, through the property so
                // that the change notification fires.
                QCDataTable = qcDataTable;
                ret = true;
            }
            
            return ret;
        }
        
    }
}
