/*
 * Holds the settings for one grid column on a search screen: its field name and caption, whether
 * it is shown, searchable or the value column, and whether it is shown or searched by default.
 * ClassInterfaceType.None generates no class interface, so COM clients reach it only through
 * ISearchColumn. Each property simply reads or writes its backing field.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Pastel.Partner.Shared
{
    [Guid("8A5AE80D-3BF4-4C66-8B9E-65D96299CA0B")]
    [ComSourceInterfaces(typeof(Shared.ISearchColumn))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SearchColumn:
        ISearchColumn
    {
        private string _fieldName = string.Empty;
        private string _caption = string.Empty;
        private bool _isSearchable = false;
        /// <summary>
        /// A new column starts visible and included in the search. IsSearchable, IsValueColumn,
        /// DefaultShow and DefaultSearch start false.
        /// </summary>
        private bool _includeInSearch = true;
        private bool _isValueColumn = false;
        private bool _visible = true;
        private bool _defaultShow = false;
        private bool _defaultSearch = false;
        private bool _allowAutoSearch = true;

        public string FieldName
        {
            get { return _fieldName; }
            set {_fieldName = value;}
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value;}
        }

        public bool IsSearchable
        {
            get { return _isSearchable; }
            set { _isSearchable = value; }
        }

        public bool IncludeInSearch
        {
            get { return _includeInSearch; }
            set { _includeInSearch = value; }
        }

        public bool IsValueColumn
        {
            get { return _isValueColumn; }
            set { _isValueColumn = value; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public bool DefaultShow
        {
            get { return _defaultShow; }
            set {_defaultShow = value;}
        }

        public bool DefaultSearch 
        {
            get { return _defaultSearch; }
            set { _defaultSearch = value; }
        }



    }
}
