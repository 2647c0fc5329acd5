/*
 * Builds and colours the comparison result grids for functions, stored procedures and view
 * definitions, re-colours the table, column, index and foreign-key grids, and runs the per-grid
 * regex name filters. Each load method builds a DataTable with four fixed columns (name and three
 * match flags) plus one column per connection. It keeps the rows that pass the name filter and the
 * important-difference checkboxes, binds the table to its grid, then calls the matching refresh
 * method to size the columns and colour the rows. Each per-connection cell shows a version and a
 * new GUID, and the full definition text is stored under that GUID in a dictionary field. Combo
 * Enter, combo selection and the filter buttons all go through Handle_btnFilter_Click to
 * usrFilterApply, which checks the pattern, records it in the combo's history and settings, and
 * reloads through a delegate. _usrIsCancel_cboFilter_ChangeEvents stops the combo handlers from
 * firing while that history is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dbAlign
{
public partial class frmMain : Form
{
	/// <summary>
	/// Loads the functions grid from the comparison's Functions, then hands off to
	/// usrResultsRefreshFunctions for sizing and colouring.
	/// </summary>
	private void usrResultsLoadFunctions()
	{
		// Before any comparison has run there is nothing to load, and the grid and _functionDefs
		// keep whatever they held.
		if (_objStructureComparison == null)
			return;
		
		// Per-connection cells are written at 4 + intX and the refresh widens columns from index
		// 4, so these four fixed columns must stay first and number exactly four.
		DataTable objDataTable = new DataTable();
		objDataTable.Columns.Add("name", Type.GetType("System.String"));
		objDataTable.Columns.Add("?", Type.GetType("System.String"));
		objDataTable.Columns.Add("x", Type.GetType("System.String"));
		objDataTable.Columns.Add("o", Type.GetType("System.String"));
		
		// The grid is unbound and the GUID map replaced, so keys from the previous load are
		// dropped and the rows built below start from an empty map.
		_dgvStructureResultsFunctions.DataSource = null;
		_functionDefs = new Dictionary<string, string>();
		
		// columns for connection one and all the remaining connections
		for (int intX = 0; intX < _objStructureComparison.Connections.Count; intX++) {
			// For a connection with a Snowflake information schema, the header is the connection
			// name, a newline, then the schema of the first function that has a non-empty one for
			// that connection; for example "Prod" and "PUBLIC" give "Prod\nPUBLIC". If no function
			// has one, the plain name is used.
			bool blnSnowflake = false;
			if (_objStructureComparison.Connections[intX].SnowflakeInformationSchema != string.Empty) {
				foreach (clsTextDefinition objObject in _objStructureComparison.Functions.Values) {
					if (objObject.SnowflakeInformationSchema[intX] != string.Empty) {
						blnSnowflake = true;
						objDataTable.Columns.Add(_objStructureComparison.Connections[intX].Name + "\n" + objObject.SnowflakeInformationSchema[intX]);
						break;
					}
				}
			}
			if (!blnSnowflake) {
				objDataTable.Columns.Add(_objStructureComparison.Connections[intX].Name);
			}
		}
		
		// An empty filter means no filtering. A pattern that fails to compile shows its error
		// through usrFilterRegex and leaves blnFilter false, so every function is loaded.
		string strFilterValue = cboFilterFunction.Text.Trim();
		bool blnFilter = strFilterValue.Length > 0;
		Regex objRegEx = null;
		if (blnFilter) {
			objRegEx = usrFilterRegex(strFilterValue, lblFilterFunctionError);
			blnFilter = objRegEx != null;
		}
		
		foreach (clsTextDefinition objObject2 in _objStructureComparison.Functions.Values) {
			// Match succeeds on any substring of the name and ignores case, so "ord" keeps both
			// "GetOrders" and "fnRecord".
			if (! blnFilter || objRegEx.Match(objObject2.Name).Success) {
				// With the important-difference box unchecked every name-matched function is
				// shown; otherwise IsImportantDifference decides from the four sub-checkboxes plus
				// the comparison's SQL Server bracket and semicolon settings.
				if (! chkImportantDiffFunction.Checked || objObject2.IsImportantDifference(chkImptDiffFunctionTextCase.Checked, chkImptDiffFunctionTextFormatting.Checked, chkImptDiffFunctionOrphan.Checked, chkImptDiffFunctionDefUnavailable.Checked, false, _objStructureComparison.IsSQLServerIgnoreSquareBrackets, _objStructureComparison.IsSQLServerIgnoreTrailingSemicolons)) {
					DataRow objDataRow = objDataTable.NewRow();
					
					// The three flag cells hold whatever clsTextDefinition returns; the refresh
					// reads the text cell for "x", "c" or "~" and treats any non-blank unavailable
					// or orphan cell as set.
					objDataRow[COL_RESULTS_UDF_NAME] = objObject2.Name;
					objDataRow[COL_RESULTS_UDF_MATCH_UNAVAILABLE] = objObject2.AnyUnavailable;
					objDataRow[COL_RESULTS_UDF_MATCH_TEXT] = objObject2.AnyMismatchText(false, _objStructureComparison.IsSQLServerIgnoreSquareBrackets, _objStructureComparison.IsSQLServerIgnoreTrailingSemicolons);
					objDataRow[COL_RESULTS_UDF_MATCH_ORPHAN] = objObject2.AnyOrphan;
					
					// columns for connection one and all the remaining connections
					for (int intX = 0; intX < _objStructureComparison.Connections.Count; intX++) {
						// Each cell gets a new GUID, so Add cannot collide within a load; with 2
						// connections and 3 shown functions the map ends up with 6 entries. The
						// cell reads version, a blank line, then the GUID that locates the full
						// text in _functionDefs.
						string strGuid = System.Guid.NewGuid().ToString();
						_functionDefs.Add(strGuid, objObject2.Text[intX]);					
						objDataRow[4 + intX] = string.Format("{0}\n\n{1}", objObject2.Version[intX], strGuid);
					}
					
					objDataTable.Rows.Add(objDataRow);
				}
			}
		}
		
		// The tab is brought forward and the table bound before the refresh, because the refresh
		// walks the grid's rows and columns and needs the new binding in place.
		tabMain.SelectedTab = tpgMainFunctionDefs;
		_dgvStructureResultsFunctions.SelectionMode = DataGridViewSelectionMode.CellSelect;
		_dgvStructureResultsFunctions.DataSource = objDataTable;
		
		usrResultsRefreshFunctions();
	}
	
	/// <summary>
	/// Same pattern as the function load, reading StoredProcedures and filling _procedureDefs, with
	/// its own filter combo and checkboxes.
	/// </summary>
	private void usrResultsLoadStoredProcedures()
	{
		if (_objStructureComparison == null)
			return;
		
		// Unbinding and replacing the map happen before the new table is built, in the reverse
		// order to the function load; either order leaves the grid unbound while the map is reset.
		_dgvStructureResultsStoredProcedures.DataSource = null;
		_procedureDefs = new Dictionary<string, string>();
		
		DataTable objDataTable = new DataTable();
		objDataTable.Columns.Add("name", Type.GetType("System.String"));
		objDataTable.Columns.Add("?", Type.GetType("System.String"));
		objDataTable.Columns.Add("x", Type.GetType("System.String"));
		objDataTable.Columns.Add("o", Type.GetType("System.String"));
		
		// columns for connection one and all the remaining connections
		for (int intX = 0; intX < _objStructureComparison.Connections.Count; intX++) {
			// Header choice for Snowflake connections works as in the function load, but searches
			// stored procedures for the first non-empty schema.
			bool blnSnowflake = false;
			if (_objStructureComparison.Connections[intX].SnowflakeInformationSchema != string.Empty) {
				foreach (clsTextDefinition objObject in _objStructureComparison.StoredProcedures.Values) {
					if (objObject.SnowflakeInformationSchema[intX] != string.Empty) {
						blnSnowflake = true;
						objDataTable.Columns.Add(_objStructureComparison.Connections[intX].Name + "\n" + objObject.SnowflakeInformationSchema[intX]);
						break;
					}
				}
			}
			if (!blnSnowflake) {
				objDataTable.Columns.Add(_objStructureComparison.Connections[intX].Name);
			}
		}

		// An invalid pattern shows its error in lblFilterStoredProcError and the procedures load
		// unfiltered.
		string strFilterValue = cboFilterStoredProc.Text.Trim();
		bool blnFilter = strFilterValue.Length > 0;
		Regex objRegEx = null;
		if (blnFilter) {
			objRegEx = usrFilterRegex(strFilterValue, lblFilterStoredProcError);
			blnFilter = objRegEx != null;
		}
		
		foreach (clsTextDefinition objObject2 in _objStructureComparison.StoredProcedures.Values) {
			if (! blnFilter || objRegEx.Match(objObject2.Name).Success) {
				// The fifth argument is false here as for functions; only the view load passes
				// true.
				if (! chkImportantDiffStoredProc.Checked || objObject2.IsImportantDifference(chkImptDiffStoredProcTextCase.Checked, chkImptDiffStoredProcTextFormatting.Checked, chkImptDiffStoredProcOrphan.Checked, chkImptDiffStoredProcDefUnavailable.Checked, false, _objStructureComparison.IsSQLServerIgnoreSquareBrackets, _objStructureComparison.IsSQLServerIgnoreTrailingSemicolons)) {
					DataRow objDataRow = objDataTable.NewRow();
					
					objDataRow[COL_RESULTS_SP_NAME] = objObject2.Name;
					objDataRow[COL_RESULTS_SP_MATCH_UNAVAILABLE] = objObject2.AnyUnavailable;
					objDataRow[COL_RESULTS_SP_MATCH_TEXT] = objObject2.AnyMismatchText(false, _objStructureComparison.IsSQLServerIgnoreSquareBrackets, _objStructureComparison.IsSQLServerIgnoreTrailingSemicolons);
					objDataRow[COL_RESULTS_SP_MATCH_ORPHAN] = objObject2.AnyOrphan;
					
					// columns for connection one and all the remaining connections
					for (int intX = 0; intX < _objStructureComparison.Connections.Count; intX++) {
						// Definition text goes into _procedureDefs under the GUID, and the cell
						// shows only version and GUID.
						string strGuid = System.Guid.NewGuid().ToString();
						_procedureDefs.Add(strGuid, objObject2.Text[intX]);					
						objDataRow[4 + intX] = string.Format("{0}\n\n{1}", objObject2.Version[intX], strGuid);
					}
					
					objDataTable.Rows.Add(objDataRow);
				}
			}
		}
		
		// The refresh must follow the binding because it sizes and colours the rows that the new
		// table creates.
		tabMain.SelectedTab = tpgMainStoredProcDefs;
		_dgvStructureResultsStoredProcedures.SelectionMode = DataGridViewSelectionMode.CellSelect;
		_dgvStructureResultsStoredProcedures.DataSource = objDataTable;
		
		usrResultsRefreshStoredProcedures();
	}
	
	/// <summary>
	/// Same pattern again for ViewDefinitions, filling _viewDefs.
	/// </summary>
	private void usrResultsLoadViewDefinitions()
	{
		if (_objStructureComparison == null)
			return;
		
		// Here the map is replaced before the grid is unbound; either way both are reset before
		// any row is added.
		_viewDefs = new Dictionary<string, string>();
		_dgvStructureResultsViewDef.DataSource = null;
		
		DataTable objDataTable = new DataTable();
		objDataTable.Columns.Add("name", Type.GetType("System.String"));
		objDataTable.Columns.Add("?", Type.GetType("System.String"));
		objDataTable.Columns.Add("x", Type.GetType("System.String"));
		objDataTable.Columns.Add("o", Type.GetType("System.String"));
		
		// columns for connection one and all the remaining connections
		for (int intX = 0; intX < _objStructureComparison.Connections.Count; intX++) {
			// Header choice for Snowflake connections comes from the first view definition with a
			// non-empty schema for that connection.
			bool blnSnowflake = false;
			if (_objStructureComparison.Connections[intX].SnowflakeInformationSchema != string.Empty) {
				foreach (clsTextDefinition objObject in _objStructureComparison.ViewDefinitions.Values) {
					if (objObject.SnowflakeInformationSchema[intX] != string.Empty) {
						blnSnowflake = true;
						objDataTable.Columns.Add(_objStructureComparison.Connections[intX].Name + "\n" + objObject.SnowflakeInformationSchema[intX]);
						break;
					}
				}
			}
			if (!blnSnowflake) {
				objDataTable.Columns.Add(_objStructureComparison.Connections[intX].Name);
			}
		}
		
		// An invalid pattern shows its error in lblFilterViewDefError and every view loads.
		string strFilterValue = cboFilterViewDef.Text.Trim();
		bool blnFilter = strFilterValue.Length > 0;
		Regex objRegEx = null;
		if (blnFilter) {
			objRegEx = usrFilterRegex(strFilterValue, lblFilterViewDefError);
			blnFilter = objRegEx != null;
		}
		
		foreach (clsTextDefinition objObject2 in _objStructureComparison.ViewDefinitions.Values) {
			if (! blnFilter || objRegEx.Match(objObject2.Name).Success) {
				// Views pass true as the fifth argument to IsImportantDifference and
				// AnyMismatchText, where functions and procedures pass false.
				if (! chkImportantDiffViewDef.Checked || objObject2.IsImportantDifference(chkImptDiffViewDefTextCase.Checked, chkImptDiffViewDefTextFormatting.Checked, chkImptDiffViewDefOrphan.Checked, chkImptDiffViewDefUnavailable.Checked, true, _objStructureComparison.IsSQLServerIgnoreSquareBrackets, _objStructureComparison.IsSQLServerIgnoreTrailingSemicolons)) {
					DataRow objDataRow = objDataTable.NewRow();
					
					objDataRow[COL_RESULTS_VW_NAME] = objObject2.Name;
					objDataRow[COL_RESULTS_VW_MATCH_UNAVAILABLE] = objObject2.AnyUnavailable;
					// The same true flag as the filter above, so the text-mismatch marker shown
					// matches the rule that decided whether the row appears.
					objDataRow[COL_RESULTS_VW_MATCH_TEXT] = objObject2.AnyMismatchText(true, _objStructureComparison.IsSQLServerIgnoreSquareBrackets, _objStructureComparison.IsSQLServerIgnoreTrailingSemicolons);
					objDataRow[COL_RESULTS_VW_MATCH_ORPHAN] = objObject2.AnyOrphan;
					
					// columns for connection one and all the remaining connections
					for (int intX = 0; intX < _objStructureComparison.Connections.Count; intX++) {
						// Definition text goes into _viewDefs under the new GUID.
						string strGuid = System.Guid.NewGuid().ToString();
						_viewDefs.Add(strGuid, objObject2.Text[intX]);
						objDataRow[4 + intX] = string.Format("{0}\n\n{1}", objObject2.Version[intX], strGuid);
					}
					
					objDataTable.Rows.Add(objDataRow);
				}
			}
		}
		
		// The view refresh runs after binding so it sees the rows just loaded.
		tabMain.SelectedTab = tpgMainViewDefs;
		_dgvStructureResultsViewDef.SelectionMode = DataGridViewSelectionMode.CellSelect;
		_dgvStructureResultsViewDef.DataSource = objDataTable;
		
		usrResultsRefreshViewDef();
	}
	
	/// <summary>
	/// Red means a row has at least one flag whose checkbox marks it important, and blue means
	/// every flag present is unimportant. Red wins: a row with a data type flag (box checked) and a
	/// nullable flag (box unchecked) is red. A row with no flags is not touched and keeps its
	/// current colour.
	/// </summary>
	private void usrResultsRefreshTables()
	{
		foreach (DataGridViewRow objRow in _dgvStructureResultsTables.Rows) {
			if (
				objRow.Cells[COL_RESULTS_TB_MATCH_TABLE].Value.ToString().Trim() != string.Empty && chkImptDiffTableOrphan.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_DATATYPE].Value.ToString().Trim() != string.Empty && chkImptDiffColumnDataType.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_NULLABLE].Value.ToString().Trim() != string.Empty && chkImptDiffColumnNullable.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_DEFAULT].Value.ToString().Trim() != string.Empty && chkImptDiffColumnDefault.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffColumnOrphan.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_ORDER].Value.ToString().Trim() != string.Empty && chkImptDiffColumnColOrder.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[COL_RESULTS_TB_MATCH_TABLE].Value.ToString().Trim() != string.Empty && ! chkImptDiffTableOrphan.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_DATATYPE].Value.ToString().Trim() != string.Empty && ! chkImptDiffColumnDataType.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_NULLABLE].Value.ToString().Trim() != string.Empty && ! chkImptDiffColumnNullable.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_DEFAULT].Value.ToString().Trim() != string.Empty && ! chkImptDiffColumnDefault.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && ! chkImptDiffColumnOrphan.Checked
				|| objRow.Cells[COL_RESULTS_TB_MATCH_ORDER].Value.ToString().Trim() != string.Empty && ! chkImptDiffColumnColOrder.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			}
		}
	}
	
	/// <summary>
	/// Cells 1 to 5 are read by position as data type, nullable, default, orphan and order flags.
	/// These values are not trimmed, so a cell holding only spaces counts as a flag here, unlike
	/// the other grids.
	/// </summary>
	private void usrResultsRefreshTableColumns()
	{
		foreach (DataGridViewRow objRow in _dgvStructureResultsTableColumns.Rows) {
			if (
				objRow.Cells[1].Value.ToString() != string.Empty && chkImptDiffColumnDataType.Checked
				|| objRow.Cells[2].Value.ToString() != string.Empty && chkImptDiffColumnNullable.Checked
				|| objRow.Cells[3].Value.ToString() != string.Empty && chkImptDiffColumnDefault.Checked
				|| objRow.Cells[4].Value.ToString() != string.Empty && chkImptDiffColumnOrphan.Checked
				|| objRow.Cells[5].Value.ToString() != string.Empty && chkImptDiffColumnColOrder.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[1].Value.ToString() != string.Empty && ! chkImptDiffColumnDataType.Checked
				|| objRow.Cells[2].Value.ToString() != string.Empty && ! chkImptDiffColumnNullable.Checked
				|| objRow.Cells[3].Value.ToString() != string.Empty && ! chkImptDiffColumnDefault.Checked
				|| objRow.Cells[4].Value.ToString() != string.Empty && ! chkImptDiffColumnOrphan.Checked
				|| objRow.Cells[5].Value.ToString() != string.Empty && ! chkImptDiffColumnColOrder.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			}
		}
	}
	
	/// <summary>
	/// Columns are auto-sized first and the three flag columns are then fixed at 18 pixels; doing
	/// it the other way round would let the AllCells resize widen them again.
	/// </summary>
	private void usrResultsRefreshIndexes()
	{
		_dgvStructureResultsIndexes.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		_dgvStructureResultsIndexes.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
		_dgvStructureResultsIndexes.AutoResizeColumnHeadersHeight();
		
		_dgvStructureResultsIndexes.Columns[COL_RESULTS_IX_MATCH_NAME].Width = 18;
		_dgvStructureResultsIndexes.Columns[COL_RESULTS_IX_MATCH_PROPERTIES].Width = 18;
		_dgvStructureResultsIndexes.Columns[COL_RESULTS_IX_MATCH_ORPHAN].Width = 18;
		
		// Rows with an index name, property or orphan flag are red if that flag's checkbox is
		// checked, else blue; unflagged rows keep their colour.
		foreach (DataGridViewRow objRow in _dgvStructureResultsIndexes.Rows) {
			if (
				objRow.Cells[COL_RESULTS_IX_MATCH_NAME].Value.ToString().Trim() != string.Empty && chkImptDiffIndexName.Checked
				|| objRow.Cells[COL_RESULTS_IX_MATCH_PROPERTIES].Value.ToString().Trim() != string.Empty && chkImptDiffIndexProperty.Checked
				|| objRow.Cells[COL_RESULTS_IX_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffIndexOrphan.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[COL_RESULTS_IX_MATCH_NAME].Value.ToString().Trim() != string.Empty && ! chkImptDiffIndexName.Checked
				|| objRow.Cells[COL_RESULTS_IX_MATCH_PROPERTIES].Value.ToString().Trim() != string.Empty && ! chkImptDiffIndexProperty.Checked
				|| objRow.Cells[COL_RESULTS_IX_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && ! chkImptDiffIndexOrphan.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			}
		}
	}
	
	private void usrResultsRefreshForeignKeys()
	{
		// Auto-size runs before the two flag columns are narrowed to 18 pixels, so the fixed
		// widths are what remain.
		_dgvStructureResultsForeignKeys.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		_dgvStructureResultsForeignKeys.AutoResizeColumnHeadersHeight();
		
		_dgvStructureResultsForeignKeys.Columns[COL_RESULTS_FK_MATCH_NAME].Width = 18;
		_dgvStructureResultsForeignKeys.Columns[COL_RESULTS_FK_MATCH_ORPHAN].Width = 18;
		
		// Red when a name or orphan flag is set and its checkbox is checked, blue when only
		// unimportant flags are set.
		foreach (DataGridViewRow objRow in _dgvStructureResultsForeignKeys.Rows) {
			if (
				objRow.Cells[COL_RESULTS_FK_MATCH_NAME].Value.ToString().Trim() != string.Empty && chkImptDiffForeignKeyName.Checked
				|| objRow.Cells[COL_RESULTS_FK_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffForeignKeyOrphan.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[COL_RESULTS_FK_MATCH_NAME].Value.ToString().Trim() != string.Empty && ! chkImptDiffForeignKeyName.Checked
				|| objRow.Cells[COL_RESULTS_FK_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && ! chkImptDiffForeignKeyOrphan.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			}
		}
	}
	
	/// <summary>
	/// Sizes and colours the functions grid; it reads the flag cells by the COL_RESULTS_UDF_*
	/// constants and needs the grid bound first.
	/// </summary>
	private void usrResultsRefreshFunctions()
	{
		_dgvStructureResultsFunctions.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		_dgvStructureResultsFunctions.AutoResizeColumnHeadersHeight();
		
		_dgvStructureResultsFunctions.Columns[COL_RESULTS_UDF_MATCH_UNAVAILABLE].Width = 20;
		_dgvStructureResultsFunctions.Columns[COL_RESULTS_UDF_MATCH_TEXT].Width = 20;
		_dgvStructureResultsFunctions.Columns[COL_RESULTS_UDF_MATCH_ORPHAN].Width = 20;
		
		_dgvStructureResultsFunctions.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsFunctions.Columns[COL_RESULTS_UDF_MATCH_UNAVAILABLE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsFunctions.Columns[COL_RESULTS_UDF_MATCH_TEXT].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsFunctions.Columns[COL_RESULTS_UDF_MATCH_ORPHAN].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		// Every column from index 4 on is a per-connection definition column, set to 200 pixels
		// after the auto-size so long texts do not stretch them.
		for (int intX = 4; intX < _dgvStructureResultsFunctions.ColumnCount; intX++) {
			_dgvStructureResultsFunctions.Columns[intX].Width = 200;
		}
		
		foreach (DataGridViewRow objRow in _dgvStructureResultsFunctions.Rows) {
			// "x" is red whatever the checkboxes say, while "c", "~", orphan and unavailable count
			// only when their checkbox is set. For example text "c" with the case box unchecked
			// and no orphan falls to blue.
			if (
				objRow.Cells[COL_RESULTS_UDF_MATCH_TEXT].Value.ToString().Trim() == "x"
				|| objRow.Cells[COL_RESULTS_UDF_MATCH_TEXT].Value.ToString().Trim() == "c" && chkImptDiffFunctionTextCase.Checked
				|| objRow.Cells[COL_RESULTS_UDF_MATCH_TEXT].Value.ToString().Trim() == "~" && chkImptDiffFunctionTextFormatting.Checked
				|| objRow.Cells[COL_RESULTS_UDF_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffFunctionOrphan.Checked
				|| objRow.Cells[COL_RESULTS_UDF_MATCH_UNAVAILABLE].Value.ToString().Trim() != string.Empty && chkImptDiffFunctionDefUnavailable.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[COL_RESULTS_UDF_MATCH_TEXT].Value.ToString().Trim() == "c"
				|| objRow.Cells[COL_RESULTS_UDF_MATCH_TEXT].Value.ToString().Trim() == "~"
				|| objRow.Cells[COL_RESULTS_UDF_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty) {
				// Reached only when no red case holds, so any case, formatting or orphan flag here
				// is one whose checkbox is off.
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			} else if (
				objRow.Cells[COL_RESULTS_UDF_MATCH_UNAVAILABLE].Value.ToString().Trim() != string.Empty) {
				// Purple is left for a row whose only flag is unavailable with its checkbox off.
				objRow.DefaultCellStyle.ForeColor = Color.Purple;
			}
		}
	}
	
	/// <summary>
	/// Same sizing and colour rules as the function refresh, using the stored procedure columns and
	/// checkboxes.
	/// </summary>
	private void usrResultsRefreshStoredProcedures()
	{
		_dgvStructureResultsStoredProcedures.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		_dgvStructureResultsStoredProcedures.AutoResizeColumnHeadersHeight();
		
		_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_UNAVAILABLE].Width = 20;
		_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_TEXT].Width = 20;
		_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_ORPHAN].Width = 20;
		
		_dgvStructureResultsStoredProcedures.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_UNAVAILABLE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_TEXT].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_ORPHAN].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		for (int intX = 4; intX < _dgvStructureResultsStoredProcedures.ColumnCount; intX++) {
			_dgvStructureResultsStoredProcedures.Columns[intX].Width = 200;
		}
		
		foreach (DataGridViewRow objRow in _dgvStructureResultsStoredProcedures.Rows) {
			// Order of colours: "x" or any important flag gives red, then an unimportant text or
			// orphan flag gives blue, then an unavailable flag alone gives purple.
			if (
				objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "x"
				|| objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "c" && chkImptDiffStoredProcTextCase.Checked
				|| objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "~" && chkImptDiffStoredProcTextFormatting.Checked
				|| objRow.Cells[COL_RESULTS_SP_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffStoredProcOrphan.Checked
				|| objRow.Cells[COL_RESULTS_SP_MATCH_UNAVAILABLE].Value.ToString().Trim() != string.Empty && chkImptDiffStoredProcDefUnavailable.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "c"
				|| objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "~"
				|| objRow.Cells[COL_RESULTS_SP_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty) {
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			} else if (
				objRow.Cells[COL_RESULTS_SP_MATCH_UNAVAILABLE].Value.ToString().Trim() != string.Empty) {
				objRow.DefaultCellStyle.ForeColor = Color.Purple;
			}
		}
	}
	
	/// <summary>
	/// Same sizing and colour rules again, for the view definitions grid and its checkboxes.
	/// </summary>
	private void usrResultsRefreshViewDef()
	{
		_dgvStructureResultsViewDef.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		_dgvStructureResultsViewDef.AutoResizeColumnHeadersHeight();
		
		_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_UNAVAILABLE].Width = 20;
		_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_TEXT].Width = 20;
		_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_ORPHAN].Width = 20;
		
		_dgvStructureResultsViewDef.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_UNAVAILABLE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_TEXT].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_ORPHAN].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
		for (int intX = 4; intX < _dgvStructureResultsViewDef.ColumnCount; intX++) {
			_dgvStructureResultsViewDef.Columns[intX].Width = 200;
		}

		foreach (DataGridViewRow objRow in _dgvStructureResultsViewDef.Rows) {
			// As for functions: "x" is always red, and the other flags are red only when their
			// view checkbox is checked.
			if (
				objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "x"
				|| objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "c" && chkImptDiffViewDefTextCase.Checked
				|| objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "~" && chkImptDiffViewDefTextFormatting.Checked
				|| objRow.Cells[COL_RESULTS_VW_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty && chkImptDiffViewDefOrphan.Checked
				|| objRow.Cells[COL_RESULTS_VW_MATCH_UNAVAILABLE].Value.ToString().Trim() != string.Empty && chkImptDiffViewDefUnavailable.Checked) {
				objRow.DefaultCellStyle.ForeColor = Color.Red;
			} else if (
				objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "c"
				|| objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "~"
				|| objRow.Cells[COL_RESULTS_VW_MATCH_ORPHAN].Value.ToString().Trim() != string.Empty) {
				objRow.DefaultCellStyle.ForeColor = Color.Blue;
			} else if (
				objRow.Cells[COL_RESULTS_VW_MATCH_UNAVAILABLE].Value.ToString().Trim() != string.Empty) {
				objRow.DefaultCellStyle.ForeColor = Color.Purple;
			}
		}
	}
	
	/// <summary>
	/// Any typed change turns the combo yellow to show a filter not yet applied; usrFilterApply and
	/// usrFilterClear then set their own colours.
	/// </summary>
	private void cboFilter_TextChanged(object sender, EventArgs e)
	{
		// Skipped while usrFilterApply edits the history list, so the green applied colour it sets
		// is not overwritten.
		if (_usrIsCancel_cboFilter_ChangeEvents)
			return;
		
		ComboBox objControl = (ComboBox)sender;
		objControl.ForeColor = SystemColors.WindowText;
		objControl.BackColor = Color.LightGoldenrodYellow;
	}
	
	private void cboFilter_KeyPress(object sender, KeyPressEventArgs e)
	{		
		// Enter is consumed here so the combo box does not also act on it, and it
		// applies the filter just as the matching button does.
		if (e.KeyChar == (char)Keys.Enter) {
			e.Handled = true;
			
			// The sender is matched to its filter button so this one handler serves all six
			// combos; any other sender does nothing.
			if (sender == cboFilterForeignKey) {
				Handle_btnFilter_Click(btnFilterForeignKey, null);				
			} else if (sender == cboFilterFunction) {
				Handle_btnFilter_Click(btnFilterFunction, null);				
			} else if (sender == cboFilterIndex) {
				Handle_btnFilter_Click(btnFilterIndex, null);				
			} else if (sender == cboFilterStoredProc) {
				Handle_btnFilter_Click(btnFilterStoredProc, null);
			} else if (sender == cboFilterTable) {
				Handle_btnFilter_Click(btnFilterTable, null);				
			} else if (sender == cboFilterViewDef) {
				Handle_btnFilter_Click(btnFilterViewDef, null);				
			}
		}
	}
	
	/// <summary>
	/// Picking a history entry applies it at once through the same path as the button.
	/// </summary>
	private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Without this guard, usrFilterApply setting SelectedIndex to 0 would call back into
		// itself and reload again.
		if (_usrIsCancel_cboFilter_ChangeEvents)
			return;
		
		if (sender == cboFilterForeignKey) {
			Handle_btnFilter_Click(btnFilterForeignKey, null);
		} else if (sender == cboFilterFunction) {
			Handle_btnFilter_Click(btnFilterFunction, null);
		} else if (sender == cboFilterIndex) {
			Handle_btnFilter_Click(btnFilterIndex, null);
		} else if (sender == cboFilterStoredProc) {
			Handle_btnFilter_Click(btnFilterStoredProc, null);
		} else if (sender == cboFilterTable) {
			Handle_btnFilter_Click(btnFilterTable, null);
		} else if (sender == cboFilterViewDef) {
			Handle_btnFilter_Click(btnFilterViewDef, null);
		}
	}
	
	/// <summary>
	/// Each button maps to its combo, error label and load method; e is not read, so the callers
	/// pass null.
	/// </summary>
	private void Handle_btnFilter_Click(object sender, EventArgs e)
	{
		if (sender == btnFilterForeignKey) {
			usrFilterApply(cboFilterForeignKey, lblFilterForeignKeyError, usrResultsLoadForeignKeys);
		} else if (sender == btnFilterFunction) {
			usrFilterApply(cboFilterFunction, lblFilterFunctionError, usrResultsLoadFunctions);
		} else if (sender == btnFilterIndex) {
			usrFilterApply(cboFilterIndex, lblFilterIndexError, usrResultsLoadIndexes);
		} else if (sender == btnFilterStoredProc) {
			usrFilterApply(cboFilterStoredProc, lblFilterStoredProcError, usrResultsLoadStoredProcedures);
		} else if (sender == btnFilterTable) {
			usrFilterApply(cboFilterTable, lblFilterTableError, usrResultsLoadTables);
		} else if (sender == btnFilterViewDef) {
			usrFilterApply(cboFilterViewDef, lblFilterViewDefError, usrResultsLoadViewDefinitions);
		}
	}
	
	private void Handle_btnFilterClear_Click(object sender, EventArgs e)
	{
		if (sender == btnFilterForeignKeyClear) {
			usrFilterClear(cboFilterForeignKey, lblFilterForeignKeyError, usrResultsLoadForeignKeys);
		} else if (sender == btnFilterFunctionClear) {
			usrFilterClear(cboFilterFunction, lblFilterFunctionError, usrResultsLoadFunctions);
		} else if (sender == btnFilterIndexClear) {
			usrFilterClear(cboFilterIndex, lblFilterIndexError, usrResultsLoadIndexes);
		} else if (sender == btnFilterStoredProcClear) {
			usrFilterClear(cboFilterStoredProc, lblFilterStoredProcError, usrResultsLoadStoredProcedures);
		} else if (sender == btnFilterTableClear) {
			usrFilterClear(cboFilterTable, lblFilterTableError, usrResultsLoadTables);
		} else if (sender == btnFilterViewDefClear) {
			usrFilterClear(cboFilterViewDef, lblFilterViewDefError, usrResultsLoadViewDefinitions);
		}
	}
	
	/// <summary>
	/// Applies the combo's filter text and reloads through usrResultsLoad. A blank filter resets
	/// the combo and loads unfiltered; a bad pattern shows its error and skips the reload; a good
	/// one is moved to the top of the history and saved.
	/// </summary>
	private void usrFilterApply(ComboBox cboFilter, Label lblError, usrResultsLoadDelegate usrResultsLoad)
	{
		string strFilter = cboFilter.Text.Trim();
		
		lblError.Text = string.Empty;
		
		// Blank or whitespace-only text counts as no filter. Colours are set after Text because
		// setting Text fires TextChanged, which paints the combo yellow.
		if (strFilter.Length == 0) {
			cboFilter.Text = string.Empty;
			cboFilter.ForeColor = SystemColors.WindowText;
			cboFilter.BackColor = SystemColors.Window;
		} else {
			// validate the regular expression
			try {
				// Compiled only to check it, with the same IgnoreCase option the load uses, so a
				// pattern passing here also compiles in usrFilterRegex.
				new Regex(strFilter, RegexOptions.IgnoreCase);
				
				cboFilter.ForeColor = Color.DarkGreen;
				cboFilter.BackColor = Color.Honeydew;
				
				// remove the current filter value if it exists already
				_usrIsCancel_cboFilter_ChangeEvents = true;
				// Walking backwards keeps indexes valid while RemoveAt shifts later items down,
				// and removes every copy of the value.
				for (int intX = cboFilter.Items.Count - 1; intX >= 0; intX--) {
					if (cboFilter.Items[intX].ToString() == strFilter) {
						cboFilter.Items.RemoveAt(intX);
					}
				}
				
				// make the current filter value the first value
				cboFilter.Items.Insert(0, strFilter);
				// Selecting the new first entry puts the trimmed filter back into the combo text
				// while the guard is on.
				cboFilter.SelectedIndex = 0;
				_usrIsCancel_cboFilter_ChangeEvents = false;
				
				// save the items back to the application settings
				strFilter = string.Empty;
				// Items are joined with a leading tab each, and Trim drops the first one: items
				// "a" and "b" give "\ta\tb", saved as "a\tb".
				for (int intX = 0; intX < cboFilter.Items.Count; intX++) {
					// store a maximum of eight previous values
					if (intX > 7)
						break;
					
					strFilter = strFilter + "\t" + cboFilter.Items[intX].ToString();
				}
				
				// The combo identity decides which setting receives the history; a combo outside
				// these six saves nothing but still reloads.
				if (cboFilter == cboFilterForeignKey) {
					AppSettings.Application_Filter_ForeignKeys = strFilter.Trim();
				} else if (cboFilter == cboFilterFunction) {
					AppSettings.Application_Filter_Functions = strFilter.Trim();
				} else if (cboFilter == cboFilterIndex) {
					AppSettings.Application_Filter_Indexes = strFilter.Trim();
				} else if (cboFilter == cboFilterStoredProc) {
					AppSettings.Application_Filter_Procedures = strFilter.Trim();
				} else if (cboFilter == cboFilterTable) {
					AppSettings.Application_Filter_Tables_Views = strFilter.Trim();
				} else if (cboFilter == cboFilterViewDef) {
					AppSettings.Application_Filter_ViewDefinitions = strFilter.Trim();
				}
			} catch (Exception ex) {
				cboFilter.ForeColor = Color.Maroon;
				cboFilter.BackColor = Color.LavenderBlush;
				lblError.Text = ex.Message;
				return;
			}
		}
		
		usrResultsLoad();
	}
	
	/// <summary>
	/// The filter of a results load: a pattern that does not compile shows its error and gives
	/// null, and the grid is loaded unfiltered.
	/// </summary>
	private Regex usrFilterRegex(string strFilter, Label lblError)
	{
		lblError.Text = string.Empty;
		try {
			return new Regex(strFilter, RegexOptions.IgnoreCase);
		} catch (Exception ex) {
			lblError.Text = ex.Message;
			return null;
		}
	}
	
	/// <summary>
	/// Colours are reset after Text is cleared because clearing Text fires TextChanged, which would
	/// otherwise leave the combo yellow; the grid then reloads unfiltered.
	/// </summary>
	private void usrFilterClear(ComboBox cboFilter, Label lblError, usrResultsLoadDelegate usrResultsLoad)
	{
		cboFilter.Text = string.Empty;
		cboFilter.ForeColor = SystemColors.WindowText;
		cboFilter.BackColor = SystemColors.Window;
		
		lblError.Text = string.Empty;
		usrResultsLoad();
	}
	
	/// <summary>
	/// After the user sorts, the row colours are applied again by the refresh method.
	/// </summary>
	private void Handle_dgvStructureResultsTables_Sorted(object sender, System.EventArgs e)
	{
		usrResultsRefreshTables();
	}
	/// <summary>
	/// After a sort, the table column rows are coloured again.
	/// </summary>
	private void Handle_dgvStructureResultsTableColumns_Sorted(object sender, System.EventArgs e)
	{
		usrResultsRefreshTableColumns();
	}
	/// <summary>
	/// After a sort, the refresh re-sizes the foreign key columns and colours the rows again.
	/// </summary>
	private void Handle_dgvStructureResultsForeignKeys_Sorted(object sender, System.EventArgs e)
	{
		usrResultsRefreshForeignKeys();
	}
}
}
