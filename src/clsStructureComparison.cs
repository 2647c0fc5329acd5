/*
 * Reads database structure from every configured connection and gathers it into sorted
 * dictionaries, so the same table, column, index, foreign key, view, procedure or function can be
 * compared side by side across connections. Execute picks a SQL Server or Snowflake path by
 * DatabaseType. Each path builds catalog queries once, then for each connection runs them on a
 * clsDataSetThread and polls it until done. The rows are merged into shared entries whose
 * per-connection arrays are indexed by the connection's position in Connections. Status is the
 * single state that Cancel and Error also write, and the loops check it between connections and
 * polls.
 */
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data.SQLite;

using System.Collections.Generic;

namespace dbAlign
{
/// <summary>
/// One instance holds the settings, results and status of one comparison run. Set the filters and
/// include flags, fill Connections, then call Execute. Every result entry is created with one slot
/// per connection, so Connections must not change while Execute runs.
/// </summary>
public class clsStructureComparison
{
	#region Class Member Variables and Properties ...

	/// <summary>
	/// Get-only and set once by the constructor. Any value other than SqlServer or Snowflake makes
	/// Execute throw.
	/// </summary>
	public DatabaseTypeEnum DatabaseType
	{
		get;
	} = DatabaseTypeEnum.Unknown;

	/// <summary>
	/// Both executors set this to Executing at their start, so a Cancel made before Execute is
	/// overwritten. Error and Canceled are read back through IsError and IsCanceled.
	/// </summary>
	public CompareStatusEnum Status;

	/// <summary>
	/// The position of a connection in this list is the index used in every per-connection array of
	/// the result entries, for example IsPresent[i], Text[i] and Names[i].
	/// </summary>
	public List<clsConnection> Connections
	{
		get;
	} = new List<clsConnection>();

	/// <summary>
	/// Each executor replaces these dictionaries with new ones instead of clearing them. A caller
	/// still holding an old reference keeps the previous run's results.
	/// </summary>
	public SortedDictionary<string,clsTable> Tables
	{ get; private set; } = new SortedDictionary<string,clsTable>();

	public SortedDictionary<string,clsIndex> Indexes
	{ get; private set; } = new SortedDictionary<string,clsIndex>();

	public SortedDictionary<string,clsForeignKey> ForeignKeys
	{
		get;
		private set;
	} = new SortedDictionary<string,clsForeignKey>();

	public SortedDictionary<string,clsTextDefinition> StoredProcedures
	{
		get;
		private set;
	} = new SortedDictionary<string,clsTextDefinition>();
	
	public SortedDictionary<string,clsTextDefinition> Functions
	{
		get;
		private set;
	} = new SortedDictionary<string,clsTextDefinition>();
	
	public SortedDictionary<string,clsTextDefinition> ViewDefinitions
	{
		get;
		private set;
	} = new SortedDictionary<string,clsTextDefinition>();

	private string _schemaFilter = String.Empty;
	/// <summary>
	/// Holds a comma-separated list of LIKE patterns, which BuildLikeClause turns into OR terms.
	/// The setter trims and upper-cases the value, so " dbo " is stored as "DBO".
	/// </summary>
	public string  SchemaFilter
	{
		get
		{
			return _schemaFilter;
		}
		set
		{
			_schemaFilter = value.Trim().ToUpper();
		}
	}

	/// <summary>
	/// The queries add a schema condition only when this is true, that is, when the trimmed filter
	/// is not empty.
	/// </summary>
	public bool IsSchemaFilter
	{
		get
		{
			return SchemaFilter.Length > 0;
		}
	}
	
	private string _objectFilter = String.Empty;
	public string  ObjectFilter
	{
		get
		{
			return _objectFilter;
		}
		set
		{
			_objectFilter = value.Trim().ToUpper();
		}
	}

	public bool IsObjectFilter
	{
		get
		{
			return ObjectFilter.Length > 0;
		}
	}
	
	/// <summary>
	/// Turns a comma-separated pattern list into an OR chain of case-insensitive LIKE tests on
	/// fieldName. Callers wrap the result in parentheses and add it after "and" or "where".
	/// Example: ("s.name", "DBO,'SALES%'") gives "(upper(s.name) like 'DBO')" and then a new line
	/// with "or (upper(s.name) like 'SALES%')".
	/// </summary>
	public string BuildLikeClause(string fieldName, string valueList)
	{
		// Empty entries are dropped, so "A,,B" gives two patterns. A list with no entries at all
		// returns an empty string.
		string[] values = valueList.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
		if  ( values.Length == 0 )
		{
			return String.Empty;
		}
		
		StringBuilder builder = new StringBuilder();
		for  ( int i = 0; i < values.Length; i++ )
		{
			// Removes quotes the user typed around a pattern, so 'SALES%' and SALES% behave the
			// same. Spaces are not trimmed here.
			values[i] = values[i].Trim(new char[]{'\''});
			// Doubles any quote left inside the pattern so it stays within the SQL string literal,
			// for example O'NEIL becomes O''NEIL.
			values[i] = values[i].Replace("'","''");
			
			// Both sides are upper-cased, so matching does not depend on the letter case of the
			// catalog names.
			builder.AppendLine(String.Format("or (upper({0}) like '{1}')",fieldName,values[i].ToUpper()));
		}
		// Every line begins with "or ". Cutting the first three characters leaves the first term
		// without a leading "or".
		return builder.ToString().Substring(3);
	}
	
	/// <summary>
	/// The include flags decide which catalog queries run and therefore which result tables and
	/// dictionaries get filled. IsIncludeIndexes and IsIncludeForeignKeys affect only the SQL
	/// Server path, and IsIncludeFunctions affects only the Snowflake path.
	/// </summary>
	public bool IsIncludeTables
	{
		get;
		set;
	}

	public bool IsIncludeViews
	{
		get;
		set;
	}

	public bool IsIncludeIndexes
	{
		get;
		set;
	}
	
	public bool IsIncludeForeignKeys
	{
		get;
		set;
	}

	public bool IsIncludeViewDefs
	{
		get;
		set;
	}
	
	public bool IsIncludeFunctions
	{
		get;
		set;
	}

	public bool IsIncludeStoredProcedures
	{
		get;
		set;
	}

	/// <summary>
	/// Both SQL Server flags default to false and are passed to SetVersions for every view,
	/// procedure and function definition after either database path runs.
	/// </summary>
	public bool IsSQLServerIgnoreSquareBrackets
	{
		get;
		set;
	} = false;

	public bool IsSQLServerIgnoreTrailingSemicolons
	{
		get;
		set;
	} = false;

	#endregion
	
	#region Compare and Comparison Functions

	public clsStructureComparison(DatabaseTypeEnum databaseType)
	{
		DatabaseType = databaseType;
	}

	/// <summary>
	/// Execute runs on the caller's thread. It returns when every connection has been read, or when
	/// the run errors or is canceled. The SetVersions passes below run whatever Status the executor
	/// left.
	/// </summary>
	public void Execute()
	{
		if ( DatabaseType == DatabaseTypeEnum.SqlServer )
		{
			ExecuteSQLServer();
		}
		else if ( DatabaseType == DatabaseTypeEnum.Snowflake )
		{
			ExecuteSnowflake();
		}
		else
		{
			throw new Exception("clsStructureComparison.Execute() -- Unanticipated Database Type: " + DatabaseType.ToString());
		}

		// Views pass true as the first SetVersions argument. Stored procedures and functions pass
		// false.
		foreach ( clsTextDefinition textDefinition in ViewDefinitions.Values )
		{
			textDefinition.SetVersions(true,IsSQLServerIgnoreSquareBrackets,IsSQLServerIgnoreTrailingSemicolons);
		}

			foreach ( clsTextDefinition textDefinition in StoredProcedures.Values )
		{
			textDefinition.SetVersions(false,IsSQLServerIgnoreSquareBrackets,IsSQLServerIgnoreTrailingSemicolons);
		}

		foreach ( clsTextDefinition textDefinition in Functions.Values )
		{
			textDefinition.SetVersions(false,IsSQLServerIgnoreSquareBrackets,IsSQLServerIgnoreTrailingSemicolons);
		}
	}

	/// <summary>
	/// Builds the SQL Server catalog queries, joins the included ones into one batch per
	/// connection, and parses the returned result sets in the same order they were added. This path
	/// never fills Functions.
	/// </summary>
	private void ExecuteSQLServer()
    {
		Status = CompareStatusEnum.Executing;
		
		// Clears earlier results so entries from a previous run do not mix with this one.
		Tables            = new SortedDictionary<string,clsTable>();
		ForeignKeys       = new SortedDictionary<string,clsForeignKey>();
		StoredProcedures  = new SortedDictionary<string,clsTextDefinition>();
		Indexes           = new SortedDictionary<string,clsIndex>();
		ViewDefinitions   = new SortedDictionary<string,clsTextDefinition>();

		// Returns one row per column of each user table ('U') or view ('V'). The row holds type,
		// schema, object, column_id, column name, a formatted data type, nullability and the
		// default definition, which the parser reads by positions 0 to 7.
		StringBuilder builder = new StringBuilder();
		builder.Append("select\n");
		builder.Append("   o.type\n");
		builder.Append("  ,s.name as [schema]\n");
		builder.Append("  ,o.name\n as [table]");
		builder.Append("  ,c.column_id as [column_id]\n");
		builder.Append("  ,c.name as [column]\n");
		// Adds size details to the type name so that a length, precision or scale change shows up
		// as a definition difference, for example "varchar (50)" or "decimal (18,2)".
		builder.Append("  ,case when t.name in ('char', 'varchar', 'text', 'image') then t.name + ' (' + cast(c.max_length as varchar) + ')'\n");
		// max_length counts bytes, and the n-types use two bytes per character, so it is halved.
		// For example, nvarchar with max_length 100 is shown as "nvarchar (50)".
		builder.Append("        when t.name in ('nchar', 'nvarchar', 'ntext')       then t.name + ' (' + cast(c.max_length / 2 as varchar) + ')'\n");
		builder.Append("        when t.name in ('decimal', 'numeric')               then t.name + ' (' + cast(c.precision as varchar) + ',' + cast(c.scale as varchar) +')'\n");
		builder.Append("        else                                                     t.name\n");
		builder.Append("   end as [data_type]\n");
		builder.Append("  ,case when c.is_nullable = 0 then 'no nulls' else 'nulls' end as nullable\n");
		builder.Append("  ,d.definition as [default]\n");
		builder.Append("from\n");
		builder.Append("  sys.objects o\n");
		builder.Append("  inner join sys.schemas s on o.schema_id = s.schema_id\n");
		builder.Append("  inner join sys.columns c on o.object_id = c.object_id\n");
		builder.Append("  inner join sys.types   t on c.system_type_id = t.user_type_id\n");
		builder.Append("  left outer join sys.default_constraints d\n");
		builder.Append("    on o.object_id = d.parent_object_id\n");
		builder.Append("       and c.column_id = d.parent_column_id\n");
		// If both include flags are false, this still produces both types, but the batch later
		// leaves this query out entirely.
		if ( IsIncludeTables && !IsIncludeViews )
		{
			builder.Append("where o.type in ('U')\n");
		}
		else if ( IsIncludeViews && !IsIncludeTables )
		{
			builder.Append("where o.type in ('V')\n");
		}
		else
		{
			builder.Append("where o.type in ('U', 'V')\n");
		}
		if ( IsSchemaFilter )
		{
			builder.Append("and (" + BuildLikeClause("s.name",SchemaFilter) + ")\n");
		}
		if ( IsObjectFilter )
		{
			builder.Append("and (" + BuildLikeClause("o.name",ObjectFilter) + ")\n");
		}
		// Sorting by type, schema, object and column_id keeps each object's columns together and
		// in order. The parser relies on that grouping to number the columns.
		builder.Append("order by 1,2,3,4\n");
		
		StringBuilder indexesBuilder = new StringBuilder();
		// Returns one row per index column. The parser reads these positions: 0 object_id, 1
		// schema, 2 table, 3 index_id, 4 name, 5 type_desc, 6 unique, 7 primary key, 10 column
		// name, 11 descending, 12 included.
		indexesBuilder.Append("select\n");
		indexesBuilder.Append("   a.object_id\n");
		indexesBuilder.Append("  ,object_schema_name(a.object_id) [table_schema]\n");
		indexesBuilder.Append("  ,object_name(a.object_id) as [table_name]\n");
		indexesBuilder.Append("  ,a.index_id\n");
		indexesBuilder.Append("  ,a.name as [index_name]\n");
		indexesBuilder.Append("  ,a.type_desc as [type]\n");
		indexesBuilder.Append("  ,a.is_unique\n");
		indexesBuilder.Append("  ,a.is_primary_key\n");
		indexesBuilder.Append("  ,b.index_column_id\n");
		indexesBuilder.Append("  ,b.key_ordinal\n");
		indexesBuilder.Append("  ,c.name as [column_name]\n");
		indexesBuilder.Append("  ,b.is_descending_key\n");
		indexesBuilder.Append("  ,b.is_included_column \n");
		indexesBuilder.Append("from sys.indexes a\n");
		indexesBuilder.Append("  inner join sys.index_columns b\n");
		indexesBuilder.Append("    on a.object_id = b.object_id\n");
		indexesBuilder.Append("   and a.index_id = b.index_id\n");
		indexesBuilder.Append("inner join sys.columns c\n");
		indexesBuilder.Append("   on b.object_id = c.object_id\n");
		indexesBuilder.Append("  and b.column_id = c.column_id\n");
		indexesBuilder.Append("where object_schema_name(a.object_id) != 'sys'\n");
		// index_id 0 is the heap entry in sys.indexes, so this keeps only real indexes.
		indexesBuilder.Append("  and a.index_id > 0\n");

		if ( IsSchemaFilter )
		{
			indexesBuilder.Append("and (" + BuildLikeClause("object_schema_name(a.object_id)",SchemaFilter) + ")\n");
		}
		if ( IsObjectFilter )
		{
			indexesBuilder.Append("and (" + BuildLikeClause("object_name(a.object_id)",ObjectFilter) + ")\n");
		}
		// The sort keeps all rows of one index together in index_column_id order. The parser
		// closes an index as soon as the object_id.index_id pair changes, so a broken grouping
		// would split one index into several entries.
		indexesBuilder.Append("order by\n");
		indexesBuilder.Append("   object_schema_name(a.object_id)\n");
		indexesBuilder.Append("  ,object_name(a.object_id)\n");
		indexesBuilder.Append("  ,a.object_id\n");
		indexesBuilder.Append("  ,a.name\n");
		indexesBuilder.Append("  ,a.index_id\n");
		indexesBuilder.Append("  ,b.index_column_id\n");
		
		StringBuilder foreignKeysBuilder = new StringBuilder();
		// Returns one row per foreign key column pair, each side written as schema.table.column,
		// along with the constraint name.
		foreignKeysBuilder.Append("select\n");
		foreignKeysBuilder.Append("   object_schema_name(fk.parent_object_id)\n");
		foreignKeysBuilder.Append("     + '.' + object_name(fk.parent_object_id)\n");
		foreignKeysBuilder.Append("     + '.' + col_name(fkc.parent_object_id, fkc.parent_column_id) as constrained\n");
		foreignKeysBuilder.Append("  ,object_schema_name(fk.referenced_object_id)\n");
		foreignKeysBuilder.Append("     + '.' + object_name(fk.referenced_object_id)\n");
		foreignKeysBuilder.Append("     + '.' + col_name(fkc.referenced_object_id, fkc.referenced_column_id) as reference\n");
		foreignKeysBuilder.Append("  ,fk.name as fk_name\n");
		foreignKeysBuilder.Append("from sys.foreign_keys fk\n");
		foreignKeysBuilder.Append("  inner join sys.foreign_key_columns fkc\n");
		foreignKeysBuilder.Append("  on fk.object_id = fkc.constraint_object_id\n");
		// A key is kept when either its constrained side or its referenced side matches the schema
		// filter. The object filter works the same way, joined with "and" when both filters are
		// set.
		if (IsSchemaFilter)
		{
			foreignKeysBuilder.Append("where ((" + BuildLikeClause("object_schema_name(fk.parent_object_id)",SchemaFilter) + ")\n");
			foreignKeysBuilder.Append("or (" + BuildLikeClause("object_schema_name(fk.referenced_object_id)",SchemaFilter) + "))\n");
		}
		if (IsObjectFilter)
		{
			foreignKeysBuilder.Append((IsSchemaFilter ? "and" : "where") + " ((" + BuildLikeClause("object_name(fk.parent_object_id)", ObjectFilter) + ")\n");
			foreignKeysBuilder.Append("or (" + BuildLikeClause("object_name(fk.referenced_object_id)", ObjectFilter) + "))\n");
		}
		foreignKeysBuilder.Append("order by 1\n");

		StringBuilder checkConstraintsBuilder = new StringBuilder();
		checkConstraintsBuilder.AppendLine("select");
		checkConstraintsBuilder.AppendLine("   c.name + '.' + b.name as [table]");
		checkConstraintsBuilder.AppendLine("  ,d.name as [column]");
		checkConstraintsBuilder.AppendLine("  ,a.name as [constraint]");
		checkConstraintsBuilder.AppendLine("  ,a.definition as [check]");
		checkConstraintsBuilder.AppendLine("from sys.check_constraints a");
		checkConstraintsBuilder.AppendLine("  inner join sys.tables b");
		checkConstraintsBuilder.AppendLine("  on a.parent_object_id = b.object_id");
		checkConstraintsBuilder.AppendLine("  inner join sys.schemas c");
		checkConstraintsBuilder.AppendLine("  on b.schema_id = c.schema_id");
		checkConstraintsBuilder.AppendLine("  inner join sys.columns d");
		checkConstraintsBuilder.AppendLine("  on a.parent_object_id = d.object_id");
		checkConstraintsBuilder.AppendLine("     and a.parent_column_id = d.column_id");
		checkConstraintsBuilder.AppendLine("order by 1,2,3");
		
		StringBuilder storedProceduresBuilder = new StringBuilder();
		// syscomments can store one module's text over several rows numbered by colid. Sorting by
		// name, id and colid lets the parser rebuild each text by appending rows in order.
		storedProceduresBuilder.Append("select\n");
		storedProceduresBuilder.Append("   a.id\n");
		storedProceduresBuilder.Append("  ,b.colid\n");
		storedProceduresBuilder.Append("  ,object_schema_name(a.id) + '.' + a.name as [name]\n");
		storedProceduresBuilder.Append("  ,b.text\n");
		storedProceduresBuilder.Append("from sysobjects a\n");
		storedProceduresBuilder.Append("inner join syscomments b on a.id = b.id\n");
		storedProceduresBuilder.Append("where a.xtype='P'\n");
		// In LIKE, _ matches any single character, so this leaves out every procedure whose name
		// starts with "dt" followed by at least one more character.
		storedProceduresBuilder.Append("  and a.name not like 'dt_%'\n");
		if ( IsSchemaFilter )
		{
			storedProceduresBuilder.Append("and (" + BuildLikeClause("object_schema_name(a.id)",SchemaFilter) + ")\n");
		}
		if ( IsObjectFilter )
		{
			storedProceduresBuilder.Append("and (" + BuildLikeClause("a.name",ObjectFilter) + ")\n");
		}
		storedProceduresBuilder.Append("order by 3,1,2\n");

		StringBuilder viewDefsBuilder = new StringBuilder();
		viewDefsBuilder.Append("select\n");
		viewDefsBuilder.Append("   a.id\n");
		viewDefsBuilder.Append("  ,b.colid\n");
		viewDefsBuilder.Append("  ,object_schema_name(a.id) + '.' + a.name as [name]\n");
		viewDefsBuilder.Append("  ,b.text\n");
		viewDefsBuilder.Append("from sysobjects a\n");
		viewDefsBuilder.Append("inner join syscomments b on a.id = b.id\n");
		viewDefsBuilder.Append("where a.xtype='V'\n");
		if ( IsSchemaFilter )
		{
			viewDefsBuilder.Append("and (" + BuildLikeClause("object_schema_name(a.id)",SchemaFilter) + ")\n");
		}
		if ( IsObjectFilter )
		{
			viewDefsBuilder.Append("and (" + BuildLikeClause("a.name",ObjectFilter) + ")\n");
		}
		viewDefsBuilder.Append("order by 3,1,2\n");

		// The connections are processed one after another. A break on error skips the remaining
		// connections and also the final pass below.
		for  ( int i = 0; i <= Connections.Count - 1; i++ )
		{
			// Lets the window process pending messages, such as a Cancel click, before the next
			// connection starts.
			Application.DoEvents();
			if ( IsCanceled )
			{
				return;
			}
			
			// Each included query is added behind a ';' and the leading ';' is trimmed off
			// afterwards. For example, with indexes and foreign keys only, the batch is
			// "indexes;foreignkeys".
			string querySQL = string.Empty;
			if ( IsIncludeTables || IsIncludeViews )
			{
				querySQL += ";" + builder.ToString();
			}
			if  ( IsIncludeIndexes )
			{
				querySQL += ";" + indexesBuilder.ToString();
			}
			if  ( IsIncludeForeignKeys )
			{
				querySQL += ";" + foreignKeysBuilder.ToString();
			}
			if  ( IsIncludeStoredProcedures )
			{
				querySQL += ";" + storedProceduresBuilder.ToString();
			}
			if  ( IsIncludeViewDefs )
			{
				querySQL += ";" + viewDefsBuilder.ToString();
			}

			querySQL  = querySQL.Trim(new char[]{';'});

			// The batch runs on a clsDataSetThread while this method polls every 500 ms. Each poll
			// copies the thread's status into the connection and raises UpdateUIStatistics.
			clsDataSetThread dataSetThread = new clsDataSetThread(DatabaseType,Connections[i],querySQL);
			dataSetThread.SpinUp();
			// When a cancel is seen, the worker is told to stop and the method returns at once.
			// Results are left partial and Status stays Canceled.
			while ( !dataSetThread.IsDone )
			{
				Connections[i].Status = dataSetThread.Status;
				UpdateUIStatistics();

				if ( IsCanceled )
				{
					dataSetThread.Cancel();
					return;
				}

				Thread.Sleep(500);
			}
			// Status becomes Error, and the message names the connection and its error text so the
			// caller can show which source failed.
			if  ( Connections[i].IsError )
			{
				Status = CompareStatusEnum.Error;
				_errorMessage = String.Format("{0}\n\n{1}",Connections[i].Connection,Connections[i].ErrorMessage);
				Connections[i].Status = "Error";
				break;
			}
			
			DataSet dataSet = dataSetThread.DataSet;
			
			Connections[i].Status = "Processing Results ...";
			UpdateUIStatistics();

			// Name the Returned Viewable Tables...
			int counter = -1;
			// The result sets come back in the order their queries were added, so the names are
			// given in that same flag order. Example: with tables off and indexes and foreign keys
			// on, Tables[0] becomes "Indexes" and Tables[1] becomes "ForeignKeys". These two
			// orders must stay in step.
			if  ( IsIncludeTables || IsIncludeViews )
			{
				dataSet.Tables[++counter].TableName = "TableColumns";
			}
			if  ( IsIncludeIndexes )
			{
				dataSet.Tables[++counter].TableName = "Indexes";
			}
			if  ( IsIncludeForeignKeys )
			{
				dataSet.Tables[++counter].TableName = "ForeignKeys";
			}
			if  ( IsIncludeStoredProcedures )
			{
				dataSet.Tables[++counter].TableName = "StoredProcedures";
			}
			if  ( IsIncludeViewDefs )
			{
				dataSet.Tables[++counter].TableName = "ViewDefs";
			}

			string key = string.Empty;
			string lastKey = string.Empty;
			if ( dataSet.Tables.Contains("TableColumns") )
			{
				clsTable table = null;
				bool   isView = false;
				string columnKey = string.Empty;
				int columnOrder = 0;

				foreach  ( DataRow row in dataSet.Tables["TableColumns"].Rows )
				{
					// sys.objects.type is char(2), so a view comes back as "V " and needs TrimEnd
					// before the comparison.
					isView = row[0].ToString().TrimEnd().Equals("V");
					key = clsTable.BuildKey(isView,row[1].ToString(),row[2].ToString());

					// columnOrder is a dense count within each object rather than column_id. For
					// example, column_ids 1, 2 and 4 give orders 1, 2 and 3, so two tables with
					// the same column sequence compare as equal in order.
					if  ( !key.Equals(lastKey) )
					{
						columnOrder = 0;
					}
					columnOrder++;
					
					// An entry is created the first time any connection reports the object. Later
					// connections reuse it and only mark their own slot.
					if  ( !Tables.ContainsKey(key) )
					{
						Tables.Add(key,new clsTable(isView,row[1].ToString(),row[2].ToString(),Connections.Count));
					}
					table = Tables[key];
					table.IsPresent[i] = true;
					
					columnKey = clsColumn.BuildKey(row[4].ToString());
					if  ( !table.Columns.ContainsKey(columnKey) )
					{
						table.Columns.Add(columnKey,new clsColumn(row[4].ToString(),Connections.Count));
					}
					
					clsColumn  column = table.Columns[columnKey];
					// The combined type, nullability and default string gives one value to compare
					// per column. The separate fields below keep each part for display on its own.
					column.Definition[i] = String.Format("{0}--{1}--{2}",row[5],row[6],row[7]);
					column.Datatype[i]   = row[5].ToString();
					column.Nullable[i]   = row[6].ToString();
					string defaultValue = row[7].ToString().Trim();
					column.Default[i]    = defaultValue.Length == 0 ? "<none>" : defaultValue;
					column.Order[i]      = columnOrder;
					lastKey = key;
				}
			}

			if ( dataSet.Tables.Contains("Indexes") )
			{
				// Index rows are gathered per index. When the next index starts, the one just
				// finished is merged into Indexes, and the last index is merged after the loop
				// ends.
				string objectIndexKey = null;
				string lastObjectIndexKey = null;
				string indexName = null;
				string indexKeys = null;
				StringBuilder properties = null;
				StringBuilder definition = null;
				foreach  ( DataRow row in dataSet.Tables["Indexes"].Rows )
				{
					// object_id.index_id identifies one index within this connection and tells the
					// loop when a new index begins.
					objectIndexKey = String.Format("{0}.{1}",row[0],row[3]);
					if  ( objectIndexKey != lastObjectIndexKey )
					{
						// The lookup key is built from schema.table and the column definition, not
						// from the index name. Indexes with the same columns in different
						// connections pair up even when their names differ, while names and
						// properties are stored per connection.
						if  ( lastObjectIndexKey != null )
						{
							key = clsIndex.BuildKey(indexKeys,definition.ToString());
							if  ( !Indexes.ContainsKey(key) )
							{
								Indexes.Add(key,new clsIndex(indexKeys,definition.ToString(),Connections.Count));
							}
							Indexes[key].Names[i]      = indexName;
							Indexes[key].Properties[i] = properties.ToString();
						}
						lastObjectIndexKey = objectIndexKey;
						
						properties = new StringBuilder();
						definition = new StringBuilder();

						// These values come from the first row of each index. Properties start
						// with the lower-cased type_desc and add flags, for example
						// "nonclustered|unique" or "clustered|unique|primary".
						indexKeys = String.Format("{0}.{1}",row[1].ToString(),row[2].ToString());
						indexName = row[4].ToString();
						properties.Append(row[5].ToString().ToLower());
						if  ( (bool)row[6] ) // Unique
						{
							properties.Append("|unique");
						}
						if  ( (bool)row[7] ) // Primary Key
						{
							properties.Append("|primary");
						}
					}

					// Each column line carries a marker: "(included)" for an included column, "-"
					// for descending and "+" for ascending. For example,
					// "+CustomerId\n-OrderDate\n(included)Total\n".
					if  ( (bool)row[12] ) // Included Column
					{
						definition.Append("(included)");
					}
					else if  ( (bool)row[11] ) // Descending True
					{
						definition.Append("-");
					}
					else // Descending False
					{
						definition.Append("+");
					}
					definition.Append(row[10]); // Column Name
					definition.Append("\n");
				}
				// Merges the last index, which the change check inside the loop never reaches.
				// With no rows there is nothing to merge, and indexKeys is still null.
				if (dataSet.Tables["Indexes"].Rows.Count > 0)
				{
					key = clsIndex.BuildKey(indexKeys, definition.ToString());
					if (!Indexes.ContainsKey(key))
					{
						Indexes.Add(key, new clsIndex(indexKeys,definition.ToString(),Connections.Count));
					}
					Indexes[key].Names[i] = indexName;
					Indexes[key].Properties[i] = properties.ToString();
				}
			}
			
			if ( dataSet.Tables.Contains("ForeignKeys") )
			{
				foreach  ( DataRow row in dataSet.Tables["ForeignKeys"].Rows )
				{
					// The constrained and referenced column paths together form the key; the
					// foreign key's name is stored for this connection.
					key = clsForeignKey.BuildKey(row[0].ToString(),row[1].ToString());
					if  ( !ForeignKeys.ContainsKey(key) )
					{
						ForeignKeys.Add(key,new clsForeignKey(row[0].ToString(),row[1].ToString(),Connections.Count));
					}
					ForeignKeys[key].Name[i] = row[2].ToString();
				}
			}

			if  ( dataSet.Tables.Contains("StoredProcedures") )
			{
				foreach  ( DataRow row in dataSet.Tables["StoredProcedures"].Rows )
				{
					// The key is lower-cased so names that differ only in letter case match across
					// connections. The display name keeps the casing of the connection that
					// reported it first.
					key = row[2].ToString().ToLower();
					if  ( !StoredProcedures.ContainsKey(key) )
					{
						StoredProcedures.Add(key,new clsTextDefinition(row[2].ToString(),Connections.Count));
					}

					// A definition can span several rows ordered by colid, so the pieces are
					// appended in order to rebuild the full text; the whole text is trimmed after.
					StoredProcedures[key].Text[i] += row[3].ToString();
				}
				// Runs after all rows of this connection have been appended, so leading and
				// trailing white space is removed from each whole text. Line endings become \n so
				// that CRLF differences do not count as changes.
				foreach  ( clsTextDefinition storedProcedure in StoredProcedures.Values )
				{
					storedProcedure.Text[i] = storedProcedure.Text[i].Trim().Replace("\r\n","\n");
				}
			}
			if  ( dataSet.Tables.Contains("ViewDefs") )
			{
				foreach  ( DataRow row in dataSet.Tables["ViewDefs"].Rows )
				{
					// View texts use the same lower-cased key and chunk appending as stored
					// procedures.
					key = row[2].ToString().ToLower();
					if  ( !ViewDefinitions.ContainsKey(key) )
					{
						ViewDefinitions.Add(key,new clsTextDefinition(row[2].ToString(),Connections.Count));
					}

					ViewDefinitions[key].Text[i] += row[3].ToString();
				}
				foreach  ( clsTextDefinition viewDefinition in ViewDefinitions.Values )
				{
					viewDefinition.Text[i] = viewDefinition.Text[i].Trim().Replace("\r\n","\n");
				}
			}

			Connections[i].Status = "Done";
			UpdateUIStatistics();
		}

		// Finalize Processing ...
		if  ( Status != CompareStatusEnum.Error )
		{
			// Runs once after every connection is read, so each table has seen all connections'
			// columns. It is skipped when any connection failed.
			foreach ( clsTable table in Tables.Values )
			{
				table.SetColumnTablePresent();
			}
			// If a cancel arrived after the last check in the loop, Status stays Canceled instead
			// of becoming Succeeded.
			if  ( !IsCanceled )
			{
				Status = CompareStatusEnum.Succeeded;
			}
		}
    }

	/// <summary>
	/// Snowflake path. Builds four query templates with {INFORMATION_SCHEMA} and
	/// {ETL_LAST_REFRESH_TS} placeholders, fills them in for each connection, and passes them to
	/// clsDataSetThread as separate statements. Result tables are then read by the names
	/// TableColumns, ViewDefs, StoredProcedureDefs and FunctionDefs. Indexes and ForeignKeys are
	/// not rebuilt on this path.
	/// </summary>
	private void ExecuteSnowflake()
	{
		Status = CompareStatusEnum.Executing;
		
		Tables           = new SortedDictionary<string,clsTable>();
		ViewDefinitions  = new SortedDictionary<string,clsTextDefinition>();
		Functions        = new SortedDictionary<string,clsTextDefinition>();
		StoredProcedures = new SortedDictionary<string,clsTextDefinition>();

		// Returns one row per column, read by position: 0 TABLE_TYPE, 1 schema, 2 table, 3
		// ordinal, 4 column, 5 formatted type, 6 nullability, 7 default. ETL_LAST_REFRESH_TS is
		// read by name.
		StringBuilder tablesSQL = new StringBuilder();
		tablesSQL.AppendLine("select");
		tablesSQL.AppendLine("     a.TABLE_TYPE");
		tablesSQL.AppendLine("    ,a.TABLE_SCHEMA");
		tablesSQL.AppendLine("    ,a.TABLE_NAME");
		tablesSQL.AppendLine("    ,b.ORDINAL_POSITION as COLUMN_ORDINAL_POSITION");
		tablesSQL.AppendLine("    ,b.COLUMN_NAME");
		// The first non-null size attribute decides the format, for example VARCHAR(100),
		// TIMESTAMP_NTZ(9) or NUMBER(38,0).
		tablesSQL.AppendLine("    ,case when CHARACTER_MAXIMUM_LENGTH is not null then b.DATA_TYPE || '(' || CHARACTER_MAXIMUM_LENGTH || ')'");
		tablesSQL.AppendLine("          when DATETIME_PRECISION       is not null then b.DATA_TYPE || '(' || DATETIME_PRECISION || ')'");
		tablesSQL.AppendLine("          when NUMERIC_PRECISION        is not null then b.DATA_TYPE || '(' || NUMERIC_PRECISION || ',' || NUMERIC_SCALE || ')'");
		tablesSQL.AppendLine("          else b.DATA_TYPE");
		tablesSQL.AppendLine("     end as COLUMN_DATA_TYPE");
		tablesSQL.AppendLine("    ,case when b.IS_NULLABLE = 'YES' then 'NULL' else 'NOT NULL' end as COLUMN_IS_NULLABLE");
		tablesSQL.AppendLine("    ,b.COLUMN_DEFAULT");
		// Every template selects this placeholder, so after substitution each result always has an
		// ETL_LAST_REFRESH_TS column. The parsers can then index rows by that name without
		// checking that it exists.
		tablesSQL.AppendLine("    ,{ETL_LAST_REFRESH_TS}");
		tablesSQL.AppendLine("from {INFORMATION_SCHEMA}.TABLES a");
		tablesSQL.AppendLine("    inner join {INFORMATION_SCHEMA}.COLUMNS b");
		tablesSQL.AppendLine("       on a.TABLE_CATALOG = b.TABLE_CATALOG");
		tablesSQL.AppendLine("      and a.TABLE_SCHEMA  = b.TABLE_SCHEMA");
		tablesSQL.AppendLine("      and a.TABLE_NAME    = b.TABLE_NAME");
		// The table-only and view-only branches each start with their own where clause. The
		// combined branch has to choose between "where" and "and" for the object filter, depending
		// on whether a schema filter came first.
		if  ( IsIncludeTables && !IsIncludeViews )
		{
				tablesSQL.AppendLine("where a.TABLE_TYPE = 'BASE TABLE'");
				if ( IsSchemaFilter )
				{
					tablesSQL.AppendLine("and (" + BuildLikeClause("a.TABLE_SCHEMA",SchemaFilter) + ")");
				}
				if ( IsObjectFilter )
				{
					tablesSQL.AppendLine("and (" + BuildLikeClause("a.TABLE_NAME",ObjectFilter) + ")");
				}
		}
		else if  ( !IsIncludeTables && IsIncludeViews )
		{
			tablesSQL.AppendLine("where a.TABLE_TYPE = 'VIEW'");
			if ( IsSchemaFilter )
			{
				tablesSQL.AppendLine("and (" + BuildLikeClause("a.TABLE_SCHEMA",SchemaFilter) + ")");
			}
			if ( IsObjectFilter )
			{
				tablesSQL.AppendLine("and (" + BuildLikeClause("a.TABLE_NAME",ObjectFilter) + ")");
			}
		}
		else
		{
			if ( IsSchemaFilter )
			{
				tablesSQL.AppendLine("where (" + BuildLikeClause("a.TABLE_SCHEMA",SchemaFilter) + ")");
			}
			if ( IsObjectFilter )
			{
				tablesSQL.AppendLine((IsSchemaFilter ? "and" : "where") + " (" + BuildLikeClause("a.TABLE_NAME",ObjectFilter) + ")");
			}
		}
		tablesSQL.AppendLine("order by 1,2,3,4");
		
		StringBuilder viewDefsSQL = new StringBuilder();
		viewDefsSQL.AppendLine("select");
		viewDefsSQL.AppendLine("     TABLE_SCHEMA");
		viewDefsSQL.AppendLine("    ,TABLE_NAME");
		viewDefsSQL.AppendLine("    ,VIEW_DEFINITION");
		viewDefsSQL.AppendLine("    ,{ETL_LAST_REFRESH_TS}");
		viewDefsSQL.AppendLine("from {INFORMATION_SCHEMA}.VIEWS");
		// Leaves out the catalog's own INFORMATION_SCHEMA views.
		viewDefsSQL.AppendLine("where TABLE_SCHEMA != 'INFORMATION_SCHEMA'");
		if ( IsSchemaFilter )
		{
			viewDefsSQL.AppendLine("and (" + BuildLikeClause("TABLE_SCHEMA",SchemaFilter) + ")");
		}
		if ( IsObjectFilter )
		{
			viewDefsSQL.AppendLine("and (" + BuildLikeClause("TABLE_NAME",ObjectFilter) + ")");
		}
		viewDefsSQL.AppendLine("order by 1,2");

		StringBuilder storedProcedureDefsSQL = new StringBuilder();
		storedProcedureDefsSQL.AppendLine("select");
		storedProcedureDefsSQL.AppendLine("     PROCEDURE_SCHEMA");
		storedProcedureDefsSQL.AppendLine("    ,PROCEDURE_NAME");
		storedProcedureDefsSQL.AppendLine("    ,ARGUMENT_SIGNATURE");
		storedProcedureDefsSQL.AppendLine("    ,DATA_TYPE");
		storedProcedureDefsSQL.AppendLine("    ,CHARACTER_MAXIMUM_LENGTH");
		storedProcedureDefsSQL.AppendLine("    ,CHARACTER_OCTET_LENGTH");
		storedProcedureDefsSQL.AppendLine("    ,NUMERIC_PRECISION");
		storedProcedureDefsSQL.AppendLine("    ,NUMERIC_PRECISION_RADIX");
		storedProcedureDefsSQL.AppendLine("    ,NUMERIC_SCALE");
		storedProcedureDefsSQL.AppendLine("    ,PROCEDURE_LANGUAGE");
		storedProcedureDefsSQL.AppendLine("    ,PROCEDURE_DEFINITION");
		storedProcedureDefsSQL.AppendLine("    ,{ETL_LAST_REFRESH_TS}");
		storedProcedureDefsSQL.AppendLine("from {INFORMATION_SCHEMA}.PROCEDURES");
		if ( IsSchemaFilter )
		{
			storedProcedureDefsSQL.AppendLine("where (" + BuildLikeClause("PROCEDURE_SCHEMA",SchemaFilter) + ")");
		}
		if ( IsObjectFilter )
		{
			storedProcedureDefsSQL.AppendLine((IsSchemaFilter ? "and" : "where") + " (" + BuildLikeClause("PROCEDURE_NAME",ObjectFilter) + ")");
		}
		storedProcedureDefsSQL.AppendLine("order by 1,2");
		
		StringBuilder functionDefsSQL = new StringBuilder();
		functionDefsSQL.AppendLine("select");
		functionDefsSQL.AppendLine("     FUNCTION_SCHEMA");
		functionDefsSQL.AppendLine("    ,FUNCTION_NAME");
		functionDefsSQL.AppendLine("    ,ARGUMENT_SIGNATURE");
		functionDefsSQL.AppendLine("    ,DATA_TYPE");
		functionDefsSQL.AppendLine("    ,FUNCTION_LANGUAGE");
		functionDefsSQL.AppendLine("    ,FUNCTION_DEFINITION");
		functionDefsSQL.AppendLine("    ,{ETL_LAST_REFRESH_TS}");
		functionDefsSQL.AppendLine("from {INFORMATION_SCHEMA}.FUNCTIONS");
		if ( IsSchemaFilter )
		{
			functionDefsSQL.AppendLine("where (" + BuildLikeClause("FUNCTION_SCHEMA",SchemaFilter) + ")");
		}
		if ( IsObjectFilter )
		{
			functionDefsSQL.AppendLine((IsSchemaFilter ? "and" : "where") + " (" + BuildLikeClause("FUNCTION_NAME",ObjectFilter) + ")");
		}
		functionDefsSQL.AppendLine("order by 1,2");

		// Processes connections in order, with the same cancel check, polling and error break as
		// the SQL Server path.
		for  ( int i = 0; i <= Connections.Count - 1; i++ )
		{
			Application.DoEvents();
			if ( IsCanceled )
			{
				return;
			}
			
			string concreteTablesSQL         = string.Empty;
			string concreteViewDefsSQL       = string.Empty;
			string concreteStoredProcDefsSQL = string.Empty;
			string concreteFunctionDefsSQL   = string.Empty;

			// A connection with its own SnowflakeInformationSchema text uses that source in place
			// of INFORMATION_SCHEMA.
			if ( Connections[i].SnowflakeInformationSchema.Length > 0 )
			{
				concreteTablesSQL         = tablesSQL.ToString().Replace(        "{INFORMATION_SCHEMA}",Connections[i].SnowflakeInformationSchema);
				concreteViewDefsSQL       = viewDefsSQL.ToString().Replace(      "{INFORMATION_SCHEMA}",Connections[i].SnowflakeInformationSchema);
				concreteStoredProcDefsSQL = storedProcedureDefsSQL.ToString().Replace("{INFORMATION_SCHEMA}",Connections[i].SnowflakeInformationSchema);
				concreteFunctionDefsSQL   = functionDefsSQL.ToString().Replace(  "{INFORMATION_SCHEMA}",Connections[i].SnowflakeInformationSchema);

				// When IsSnowflakeInformationSchemaSYVOLIA is set, the source's real
				// ETL_LAST_REFRESH_TS column is selected; the tables query needs the "a." prefix
				// because it joins two sources. Otherwise a null column with the same name is
				// selected instead.
				if ( Connections[i].IsSnowflakeInformationSchemaSYVOLIA )
				{
					concreteTablesSQL         = concreteTablesSQL.Replace(        "{ETL_LAST_REFRESH_TS}","a.ETL_LAST_REFRESH_TS");
					concreteViewDefsSQL       = concreteViewDefsSQL.Replace(      "{ETL_LAST_REFRESH_TS}","ETL_LAST_REFRESH_TS");
					concreteStoredProcDefsSQL = concreteStoredProcDefsSQL.Replace("{ETL_LAST_REFRESH_TS}","ETL_LAST_REFRESH_TS");
					concreteFunctionDefsSQL   = concreteFunctionDefsSQL.Replace(  "{ETL_LAST_REFRESH_TS}","ETL_LAST_REFRESH_TS");
				}
				else // ... additional filters can be added as needed
				{
					concreteTablesSQL         = concreteTablesSQL.Replace(        "{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
					concreteViewDefsSQL       = concreteViewDefsSQL.Replace(      "{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
					concreteStoredProcDefsSQL = concreteStoredProcDefsSQL.Replace("{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
					concreteFunctionDefsSQL   = concreteFunctionDefsSQL.Replace(  "{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
				}
			}
			else
			{
				concreteTablesSQL         = tablesSQL.ToString().Replace(        "{INFORMATION_SCHEMA}","INFORMATION_SCHEMA");
				concreteViewDefsSQL       = viewDefsSQL.ToString().Replace(      "{INFORMATION_SCHEMA}","INFORMATION_SCHEMA");
				concreteStoredProcDefsSQL = storedProcedureDefsSQL.ToString().Replace("{INFORMATION_SCHEMA}","INFORMATION_SCHEMA");
				concreteFunctionDefsSQL   = functionDefsSQL.ToString().Replace(  "{INFORMATION_SCHEMA}","INFORMATION_SCHEMA");

				// Table/View ETL Timestamps are not included for (all?) Account Usage sources for at least Tables/Views and Functions
				concreteTablesSQL         = concreteTablesSQL.Replace(        "{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
				concreteViewDefsSQL       = concreteViewDefsSQL.Replace(      "{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
				concreteStoredProcDefsSQL = concreteStoredProcDefsSQL.Replace("{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
				concreteFunctionDefsSQL   = concreteFunctionDefsSQL.Replace(  "{ETL_LAST_REFRESH_TS}","null as ETL_LAST_REFRESH_TS");
			}

			// Each query is passed only if its include flag is set, and null is passed for each
			// kind that is not requested. Tables and views share one query, so it is sent when
			// either flag is set.
			clsDataSetThread dataSetThread = new clsDataSetThread
			(
				 DatabaseType
				,Connections[i]
				, IsIncludeTables        | IsIncludeViews         ? concreteTablesSQL         : null
				, IsIncludeViewDefs      ? concreteViewDefsSQL       : null
				, IsIncludeStoredProcedures ? concreteStoredProcDefsSQL : null
				, IsIncludeFunctions     ? concreteFunctionDefsSQL   : null
			);
			
			dataSetThread.SpinUp();
			while ( !dataSetThread.IsDone )
			{
				Connections[i].Status = dataSetThread.Status;
				UpdateUIStatistics();

				if ( IsCanceled )
				{
					dataSetThread.Cancel();
					return;
				}

				Thread.Sleep(500);
			}
			if  ( Connections[i].IsError )
			{
				Status = CompareStatusEnum.Error;
				_errorMessage = String.Format("{0}\n\n{1}",Connections[i].Connection,Connections[i].ErrorMessage);
				Connections[i].Status = "Error";
				break;
			}
			
			DataSet dataSet = dataSetThread.DataSet;
			
			Connections[i].Status = "Processing Results ...";
			UpdateUIStatistics();

			// TableColumns
			string key     = string.Empty;
			string lastKey = string.Empty;
			if  ( dataSet.Tables.Contains("TableColumns") )
			{
				int  columnOrder = 0;
				foreach  ( DataRow row in dataSet.Tables["TableColumns"].Rows )
				{
					// Anything other than "VIEW", such as "BASE TABLE", is treated as a table.
					bool isView = row[0].ToString().Equals("VIEW");
					key = clsTable.BuildKey(isView,row[1].ToString(),row[2].ToString());

					// The ORDER BY on type, schema, table and ordinal keeps each object's columns
					// together, and the dense numbering works as on the SQL Server path.
					if  ( !key.Equals(lastKey) )
					{
						columnOrder = 0;
					}
					columnOrder++;

					if  ( !Tables.ContainsKey(key) )
					{
						Tables.Add(key,new clsTable(isView,row[1].ToString(),row[2].ToString(),Connections.Count));
				   }
					// Records which source this connection read the object from, with the refresh
					// time on a second line when one is present, for example the source name
					// followed by "2024-01-31 08:00:00". It is rewritten on every column row of
					// the object.
					Tables[key].SnowflakeInformationSchema[i] = Connections[i].SnowflakeInformationSchema;
					if ( row["ETL_LAST_REFRESH_TS"] != DBNull.Value )
					{
						Tables[key].SnowflakeInformationSchema[i] += "\n" + ((DateTime)row["ETL_LAST_REFRESH_TS"]).ToString("yyyy-MM-dd HH:mm:ss");
					}

					clsTable   table  = Tables[key];
					table.IsPresent[i] = true;
					
					string columnKey = clsColumn.BuildKey(row[4].ToString());
					if  ( !table.Columns.ContainsKey(columnKey) )
					{
						table.Columns.Add(columnKey,new clsColumn(row[4].ToString(),Connections.Count));
					}
					clsColumn column = table.Columns[columnKey];
					column.Definition[i] = string.Format("{0}--{1}--{2}",row[5],row[6],row[7]);
					column.Datatype[i]   = row[5].ToString();
					column.Nullable[i]   = row[6].ToString();
					
					string defaultValue = row[7].ToString().Trim();
					column.Default[i] = defaultValue.Length == 0 ? "<none>" : defaultValue;
					column.Order[i] = columnOrder;
					lastKey = key;
				}
			}
			
			// ViewDefinitions
			if  ( dataSet.Tables.Contains("ViewDefs") )
			{
				foreach  ( DataRow row in dataSet.Tables["ViewDefs"].Rows )
				{
					// Unlike the SQL Server path, these keys keep their letter case, because
					// schema.name is used exactly as returned.
					key = row[0].ToString() + "." + row[1].ToString();
					if  ( !ViewDefinitions.ContainsKey(key) )
					{
						ViewDefinitions.Add(key,new clsTextDefinition(row[0].ToString() + "." + row[1].ToString(),Connections.Count));
					}

					string viewDef = row[2].ToString().Trim().Replace("\r\n","\n");
					// An empty definition is flagged as unavailable and replaced by a fixed notice
					// text, so the comparison shows a marker instead of a blank.
					ViewDefinitions[key].IsDefinitionUnavailable[i] = viewDef.Length == 0;
					if ( viewDef == string.Empty )
					{
						viewDef = "* INSUFFICENT PRIVILEGES TO SEE VIEW DEFINITION *";
					}
					ViewDefinitions[key].Text[i] += viewDef;
					ViewDefinitions[key].SnowflakeInformationSchema[i] = Connections[i].SnowflakeInformationSchema;
					if ( row["ETL_LAST_REFRESH_TS"] != DBNull.Value )
					{
						ViewDefinitions[key].SnowflakeInformationSchema[i] += "\n" + ((DateTime)row["ETL_LAST_REFRESH_TS"]).ToString("yyyy-MM-dd HH:mm:ss");
					}
				}
			}

			// StoredProcedures
			if  ( dataSet.Tables.Contains("StoredProcedureDefs") )
			{
				foreach  ( DataRow row in dataSet.Tables["StoredProcedureDefs"].Rows )
				{
					// Builds a types-only argument list from the signature. Example: "(A NUMBER, B
					// VARCHAR)" gives "(NUMBER, VARCHAR)". An empty "()" splits into one empty
					// entry, where IndexOf(' ') is -1 and Substring(0) is empty, so the result is
					// "()".
					string[] arguments = row[2].ToString().Trim(new char[]{'(',')',' '}).Split(new char[]{','});
					string argumentList  = string.Empty;
					for ( int j = 0; j < arguments.Length; j++ )
					{
						arguments[j]  = arguments[j].Trim();
						argumentList += ", " + arguments[j].Substring(arguments[j].IndexOf(' ') + 1);
					}
					argumentList  = "(" + argumentList.Trim(new char[]{',',' '}) + ")";
					
					// The argument types are part of the key, so overloads of one name stay
					// separate entries, and renaming a parameter does not change the key. The
					// display name has a space before the list, but the key does not.
					key = row[0].ToString() + "." + row[1].ToString() + argumentList;
					if  ( !StoredProcedures.ContainsKey(key) )
					{
						StoredProcedures.Add(key,new clsTextDefinition(row[0].ToString() + "." + row[1].ToString() + " " + argumentList,Connections.Count));
					}

					// The compared text begins with header lines for name, signature, return type
					// and language, then a blank line, then the body. A change in any of these
					// shows up as a text difference.
					StringBuilder  builder = new StringBuilder();
					builder.AppendLine(string.Format("NAME     : {0}.{1}",row[0],row[1]));
					builder.AppendLine(string.Format("ARGUMENTS: {0}",row[2]));
					builder.AppendLine(string.Format("RETURNS  : {0}",row[3]));
					builder.AppendLine(string.Format("LANGUAGE : {0}",row[9]));
					builder.AppendLine();

					// Positions 9 and 10 are PROCEDURE_LANGUAGE and PROCEDURE_DEFINITION in the
					// procedures query's column order.
					string procDef = row[10].ToString().Trim().Replace("\r\n","\n");
					StoredProcedures[key].IsDefinitionUnavailable[i] = procDef.Length == 0;
					if ( procDef == string.Empty )
					{
						procDef = "* INSUFFICENT PRIVILEGES TO SEE PROCEDURE DEFINITION *";
					}
					builder.AppendLine(procDef);

					StoredProcedures[key].Text[i] += builder.ToString();
					StoredProcedures[key].SnowflakeInformationSchema[i] = Connections[i].SnowflakeInformationSchema;
					if ( row["ETL_LAST_REFRESH_TS"] != DBNull.Value )
					{
						StoredProcedures[key].SnowflakeInformationSchema[i] += "\n" + ((DateTime)row["ETL_LAST_REFRESH_TS"]).ToString("yyyy-MM-dd HH:mm:ss");
					}
				}
			}
			
			// Standard/Set Returning Functions
			if  ( dataSet.Tables.Contains("FunctionDefs") )
			{
				foreach  ( DataRow row in dataSet.Tables["FunctionDefs"].Rows )
				{
					// Function rows use the same argument parsing and key form as procedures.
					// Their language and definition sit at positions 4 and 5 because the functions
					// query selects fewer columns.
					string[] arguments = row[2].ToString().Trim(new char[]{'(',')',' '}).Split(new char[]{','});
					string argumentList  = string.Empty;
					for ( int j = 0; j < arguments.Length; j++ )
					{
						arguments[j]  = arguments[j].Trim();
						argumentList += ", " + arguments[j].Substring(arguments[j].IndexOf(' ') + 1);
					}
					argumentList  = "(" + argumentList.Trim(new char[]{',',' '}) + ")";
					
					key = row[0].ToString() + "." + row[1].ToString() + argumentList;
					if  ( !Functions.ContainsKey(key) )
					{
						Functions.Add(key,new clsTextDefinition(row[0].ToString() + "." + row[1].ToString() + " " + argumentList,Connections.Count));
					}

					StringBuilder  builder = new StringBuilder();
					builder.AppendLine(string.Format("NAME     : {0}.{1}",row[0],row[1]));
					builder.AppendLine(string.Format("ARGUMENTS: {0}",row[2]));
					builder.AppendLine(string.Format("RETURNS  : {0}",row[3]));
					builder.AppendLine(string.Format("LANGUAGE : {0}",row[4]));
					builder.AppendLine();
					
					string funcDef = row[5].ToString().Trim().Replace("\r\n","\n");
					Functions[key].IsDefinitionUnavailable[i] = funcDef.Length == 0;
					
					if ( funcDef == string.Empty )
					{
						funcDef = "* INSUFFICENT PRIVILEGES TO SEE FUNCTION DEFINITION *";
					}
					builder.AppendLine(funcDef);
					
					Functions[key].Text[i] += builder.ToString();
					Functions[key].SnowflakeInformationSchema[i] = Connections[i].SnowflakeInformationSchema;
					if ( row["ETL_LAST_REFRESH_TS"] != DBNull.Value )
					{
						Functions[key].SnowflakeInformationSchema[i] += "\n" + ((DateTime)row["ETL_LAST_REFRESH_TS"]).ToString("yyyy-MM-dd HH:mm:ss");
					}
				}
			}

			// Marks this connection finished before the loop moves on to the next one.
			Connections[i].Status = "Done";
			UpdateUIStatistics();
		}

		// Finalize Processing ...
		if  ( Status != CompareStatusEnum.Error )
		{
			// Same final pass as the SQL Server path: table presence is settled only on runs that
			// had no error, and Succeeded is set only when the run was not canceled.
			foreach ( clsTable table in Tables.Values )
			{
				table.SetColumnTablePresent();
			}
			if  ( !IsCanceled )
			{
				Status = CompareStatusEnum.Succeeded;
			}
		}
	}

	#endregion
	
	#region Error and Cancel Management ...

	private string _errorMessage = string.Empty;
	/// <summary>
	/// Lets a caller mark the run as failed from outside. It sets the same Status and message that
	/// a failed connection sets.
	/// </summary>
	public void Error(string error)
	{
		Status = CompareStatusEnum.Error;
		_errorMessage = error;
	}

	/// <summary>
	/// Error and Canceled are values of the one Status field, so IsError and IsCanceled are never
	/// true at the same time.
	/// </summary>
	public bool IsError
    {
		get
		{
			return Status == CompareStatusEnum.Error;
		}
    }

	public string ErrorMessage
	{
		get
		{
			return _errorMessage;
		}
	}

	/// <summary>
	/// Only sets Status. The executing loop sees it at its next check, at most one 500 ms poll
	/// later, then stops the worker and returns.
	/// </summary>
	public void Cancel()
	{
		Status = CompareStatusEnum.Canceled;
	}

	public bool IsCanceled
    {
		get
		{
			return Status == CompareStatusEnum.Canceled;
		}
    }

	#endregion
	
	#region Delegate and event member variable definitions ...

	public delegate void UpdateUIStatisticsDelegate();
	public delegate void UpdateUIStatusDelegate();
	/// <summary>
	/// UpdateUIStatistics is raised on each poll of a running query and after each connection's
	/// status changes, so a subscriber can refresh per-connection progress.
	/// </summary>
	public event UpdateUIStatisticsDelegate UpdateUIStatistics;
	public event UpdateUIStatusDelegate     UpdateUIStatus;

	#endregion
}
}
