/*
 * Copies rows from a SQL Server Compact database into a VistaDB database one table at a time,
 * skipping any table whose VistaDB copy already holds rows. MigrateSqlCeToVistaDB drives the work:
 * it asks RowCount whether each target table is empty, calls MigrateTable to copy it, and then
 * seeds ReferenceSequences with one row per day if that table is still empty. Each helper opens
 * and closes its own connection from the two stored connection strings.
 */
using System;
using System.Data.SqlServerCe;

namespace Sage.Pastel.Persistence
{
	public class DataMigrator
	{
		/// <summary>
		/// Every method opens a short-lived connection from these strings, so no connection stays
		/// open between calls.
		/// </summary>
		string _sqlCeConnStr;
		string _vistaDbConnStr;
		
		public DataMigrator (string sqlCeConnectionString, string vistaDbConnectionString)
		{
			_sqlCeConnStr = sqlCeConnectionString;
			_vistaDbConnStr = vistaDbConnectionString;
		}
		
		public void MigrateSqlCeToVistaDB ()
		{
			// A table is copied only while its VistaDB copy is empty, so running the migration
			// again does not add the same rows twice.
			if (RowCount ("Settings") == 0) {
				MigrateTable ("Settings");	
			}
			
			if (RowCount ("Statement") == 0) {
				MigrateTable ("Statement");	
			}
			
			if (RowCount ("ImportHistory") == 0) {
				MigrateTable ("ImportHistory");	
			}
			
			if (RowCount ("MatchRules") == 0) {
				MigrateTable ("MatchRules");	
			}
			
			if (RowCount ("ReferenceSequences") == 0) {
				MigrateTable ("ReferenceSequences");	
			}
			
			// If the source also had no reference sequences, the table gets default rows instead.
			if (RowCount ("ReferenceSequences") == 0) {
				PopulateReferenceSequenceTable ();	
			}
		}
		
		int RowCount (string table)
		{
			int rows = 0;
			using (var vdb = new VistaDB.Provider.VistaDBConnection (_vistaDbConnStr)) {
				try {
					vdb.Open ();
					var cmd = vdb.CreateCommand ();
					cmd.CommandText = "select count(1) from " + table;
					rows = (int)cmd.ExecuteScalar ();
				} catch (Exception ex) {
					rows = 0;
					throw ex;
				} finally {
					// The connection is closed only if Open succeeded.
					if (vdb.State == System.Data.ConnectionState.Open) {
						vdb.Close ();	
					}
				}
			}
			
			return rows;
		}
		
		bool ReferenceSequenceContainsRecords ()
		{
			bool hasRecords = false;
			
			using (var vdb = new VistaDB.Provider.VistaDBConnection (_vistaDbConnStr)) {
				try {
					vdb.Open ();
					var cmd = vdb.CreateCommand ();
					cmd.CommandText = "select count(dateref) from ReferenceSequences";
					hasRecords = (int)cmd.ExecuteScalar () > 0;
				} catch (Exception ex) {
					throw ex;
				} finally {
					if (vdb.State == System.Data.ConnectionState.Open) {
						vdb.Close ();	
					}
				}
			}
			
			return hasRecords;
		}
		
		void PopulateReferenceSequenceTable ()
		{
			using (var vdb = new VistaDB.Provider.VistaDBConnection (_vistaDbConnStr)) {
				try {
					vdb.Open ();
					DateTime start = new DateTime (2016, 1, 1);
					var cmd = vdb.CreateCommand ();
					cmd.CommandText = "select count(dateref) from ReferenceSequences";
					int cnt = (int)cmd.ExecuteScalar ();
					
					// Seeding happens only on an empty table, and every inserted row starts with
					// seq 0.
					if (cnt == 0) {
						cmd.CommandText = "insert into ReferenceSequences(dateref,seq) values (@dateref,0)";
						// The loop stops once AddDays crosses into the next year, so it writes one
						// row for each calendar day of the start year.
						while (start.Year == 2016) {
							cmd.Parameters.Clear ();
							// dateref holds only the month and day, so the first of February is
							// stored as "0201".
							cmd.Parameters.AddWithValue ("@dateref", start.ToString ("MMdd"));
							cmd.ExecuteNonQuery ();
							start = start.AddDays (1);
						}
					}
				} catch {
				} finally {
					if (vdb.State == System.Data.ConnectionState.Open) {
						vdb.Close ();
					}
				}
			}
		}
		
		void MigrateTable (string tableName)
		{
			using (SqlCeConnection sqlce = new SqlCeConnection (_sqlCeConnStr)) {
				sqlce.Open ();
				var query = sqlce.CreateCommand ();
				query.CommandText = "select * from " + tableName;
				var reader = query.ExecuteReader ();
				
				using (var vistaDb = new VistaDB.Provider.VistaDBConnection (_vistaDbConnStr)) {
					vistaDb.Open ();
					var insert = vistaDb.CreateCommand ();
					string tmpl = "insert into {0} ( {1} ) values ( {2} )";
					
					// Column names come from the SQL CE reader, so the VistaDB table needs columns
					// with the same names.
					int cnt = reader.FieldCount;
					string[] fields = new string[cnt];
					string[] paramNames = new string[cnt];
					object[] paramValues = new object[cnt];
					
					while (reader.Read ()) {
						insert.Parameters.Clear ();
						for (int i = 0; i < cnt; i++) {
							fields [i] = reader.GetName (i);
							paramNames [i] = "@" + reader.GetName (i);
							paramValues [i] = reader [i];
							insert.Parameters.AddWithValue (paramNames [i], reader [i]);
						}
						
						// For columns Id and Name this gives "insert into Settings ( Id,Name )
						// values ( @Id,@Name )", with each parameter bound to that row's value.
						string strFields = System.Linq.Enumerable.Aggregate (fields, (string i, string j) => i + "," + j);
						string strFieldValues = System.Linq.Enumerable.Aggregate (paramNames, (string i, string j) => i + "," + j);
						insert.CommandText = string.Format (tmpl, tableName, strFields, strFieldValues);
						insert.ExecuteNonQuery ();
					}
					
					vistaDb.Close ();
				}
				sqlce.Close ();
			}
		}
	}
}
