/*
 * Publishes cost codes as the "project" query. OnRun takes the dataset path, and GetPartnerData
 * reads the cost-code list from the Project module opened on that path, mapping each entry to a
 * local Project row. The rows go out through a ZA50DataReader with the schema built in the
 * constructor. Building that schema also fills _fields, the column list the reader uses, so it
 * must happen exactly once per instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TalvaLio.Model;
using TalvaLio.SQLite;
using Sage.PartnerAccounting.Data.Projects;
using Sage.PartnerAccounting.Modules;

namespace TalvaLio.TestDataAdapter.Sage50ZAQueries
{
    public class ProjectQuery : DataQuery
    {
        private ObjectSchema _schema = new ObjectSchema();
        private List<string> _fields = new List<string>();

        public ProjectQuery(IDataSyncAppService adapter)
        {
            _schema = GetSchema();
            Adapter = adapter;
        }

        protected override string OnGetName()
        {
            return "project";
        }

        protected override TalvaLio.Model.IDataReader OnRun(DataContext context, QueryDeltaState stateBefore)
        {
            // Throws InvalidCastException for any other dataset type. Only the path is used from
            // here on.
            SQLiteDataset ds = (SQLiteDataset)context.Dataset;
            System.Data.IDataReader data = GetPartnerData(ds.Path);
            return new ZA50DataReader(null, data, context, stateBefore, _schema);
        }

        private System.Data.IDataReader GetPartnerData(string path)
        {
            // Project here is the local row class. The module class of the same name is written
            // with its full namespace on the next line to keep the two apart.
            List<Project> listOfProjects = new List<Project>();

            Sage.PartnerAccounting.Modules.Project prj = new Sage.PartnerAccounting.Modules.Project(path);
            List<CostCodesT> costCodes = prj.GetCostCodeList();

            foreach (CostCodesT costCode in costCodes)
            {
                // The cost code serves as both id and code, so ids are unique only if codes are.
                // The properties left out here (status, costIds, schema, extensionProperties and
                // both timestamps) keep their defaults: null strings and DateTime.MinValue.
                Project oneCostCode = new Project
                {
                    id = costCode.Code,
                    code = costCode.Code,
                    description = costCode.Description
                    //No status
                    //No costIds
                };

                listOfProjects.Add(oneCostCode);
            }

            // An empty cost-code list gives a reader with no rows. Otherwise the row order follows
            // GetCostCodeList.
            return ObjectReader.Create(listOfProjects, _fields.ToArray());
        }

        #region Project Modle
        //id => CostCodesT.Code
        //schema = None
        //extensionProperties = None
        //code CostCodesT.Code
        //description CostCodesT.Description
        //status => N/A
        //costIds => N/A
        private ObjectSchema GetSchema()
        {
            return new ObjectSchema
            {
                Name = "project",
                Key = new PropertySchema("id", Type.GetType("System.String")),
                Properties = GetFields()
            };
        }

        private PropertySchema[] GetFields()
        {
            return new List<PropertySchema>
            {
                GetSchemaItem("id", "System.String"),
                GetSchemaItem("created", "System.DateTime"),
                GetSchemaItem("lastModified", "System.DateTime"),
                GetSchemaItem("schema", "System.String"),
                GetSchemaItem("extensionProperties", "System.String"),
                GetSchemaItem("code", "System.String"),
                GetSchemaItem("description", "System.String"),
                GetSchemaItem("status", "System.String"),
                GetSchemaItem("costIds", "System.String")
            }.ToArray();
        }

        private PropertySchema GetSchemaItem(string name, string type = "System.String", bool sensitive = false)
        {
            var ps = new PropertySchema(name, Type.GetType(type), NameNormalization.ToCamelCase);
            ps.SecurityCategory = sensitive ? SecurityCategory.Sensitive : SecurityCategory.Default;
            // Replacing dots keeps field names aligned with flattened member names. No project
            // field contains a dot, so each is added unchanged.
            _fields.Add(name.Replace(".", "_"));
            return ps;
        }
        #endregion
    }
}
