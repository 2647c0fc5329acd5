using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Threading;

namespace dbAlign
{
    /// <summary>
    /// Runs a connection's catalog queries on a background thread while the comparison polls
    /// IsDone and Status. SQL Server runs one batch whose result tables come back in statement
    /// order; Snowflake (through ODBC) runs each query into its own named table. An exception is
    /// stored on the connection's IsError and ErrorMessage.
    /// </summary>
    public class clsDataSetThread
    {
        //ctor for SQL Server
        public clsDataSetThread(DatabaseTypeEnum databaseType, clsConnection connection, string sql)
        {
            _databaseType = databaseType;
            _connection = connection;
            _queries = new string[,] { { null, sql } };
        }

        //ctor for Snowflake
        public clsDataSetThread(DatabaseTypeEnum databaseType, clsConnection connection, string tablesSql, string viewDefsSql, string storedProcedureDefsSql, string functionDefsSql)
        {
            _databaseType = databaseType;
            _connection = connection;
            _queries = new string[,]
            {
                { "TableColumns", tablesSql },
                { "ViewDefs", viewDefsSql },
                { "StoredProcedureDefs", storedProcedureDefsSql },
                { "FunctionDefs", functionDefsSql }
            };
        }

        #region Properties
        public bool IsDone { get { return _isDone; } }

        public string Status { get { return _status; } }

        public DataSet DataSet { get { return _dataSet; } }
        #endregion

        #region Public methods
        public void SpinUp()
        {
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Cancel()
        {
            _isCanceled = true;
            try
            {
                DbCommand command = _command;
                if (command != null) { command.Cancel(); }
            }
            catch
            {
                // the query thread ends with its own exception, which a cancel ignores
            }
        }
        #endregion

        #region Private members
        private void Run()
        {
            try
            {
                _status = "Connecting ...";
                using (DbConnection connection = _databaseType == DatabaseTypeEnum.SqlServer ? (DbConnection)new SqlConnection(_connection.Connection) : new OdbcConnection(_connection.Connection))
                {
                    connection.Open();
                    for (int i = 0; i < _queries.GetLength(0) && !_isCanceled; i++)
                    {
                        if (_queries[i, 1] == null) { continue; }

                        _status = "Querying " + (_queries[i, 0] ?? "catalog") + " ...";
                        _command = connection.CreateCommand();
                        _command.CommandText = _queries[i, 1];
                        _command.CommandTimeout = 0;
                        DbDataAdapter adapter = _databaseType == DatabaseTypeEnum.SqlServer ? (DbDataAdapter)new SqlDataAdapter((SqlCommand)_command) : new OdbcDataAdapter((OdbcCommand)_command);
                        if (_queries[i, 0] == null) { adapter.Fill(_dataSet); }
                        else { adapter.Fill(_dataSet, _queries[i, 0]); }
                    }
                }
                _status = "Queried";
            }
            catch (Exception ex)
            {
                if (!_isCanceled)
                {
                    _connection.ErrorMessage = ex.Message;
                    _connection.IsError = true;
                }
            }
            finally
            {
                _isDone = true;
            }
        }

        private DatabaseTypeEnum _databaseType;
        private clsConnection _connection;
        // pairs of result table name (null: the batch's own names) and query (null: not run)
        private string[,] _queries;
        private DataSet _dataSet = new DataSet();
        private volatile DbCommand _command;
        private volatile bool _isCanceled;
        private volatile bool _isDone;
        private volatile string _status = "Waiting ...";
        #endregion
    }
}
