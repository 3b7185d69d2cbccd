/*
 * Reads and inserts rows of the Empresas table through OLE DB, moving them between the database
 * and the EmpresasDataTable of DatosSistBcos. The adapter, the connection and the command array
 * are each built the first time their property is read. InitAdapter reads Connection, so every
 * command shares the connection taken from the application settings unless the Connection setter
 * replaces it. Fill and GetData run the one SELECT kept in CommandCollection. Insert fills the 74
 * positional parameters of the adapter's INSERT and runs it directly, and the Update overloads
 * hand changed rows to the adapter. Setting Connection or Transaction copies the new value onto
 * the commands that exist.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace Sistema_de_Control_de_Bancos.DatosSistBcosTableAdapters {
	/// <summary>
	/// DataObject(true) marks the class for data-binding tools that look for data objects. The
	/// DataObjectMethod attributes on Fill, GetData and Insert mark those methods as the default
	/// for their kind of operation, so renaming them or changing their signatures affects anything
	/// bound through those tools.
	/// </summary>
	[DesignerCategory("code"), DataObject(true), ToolboxItem(true), HelpKeyword("vs.data.TableAdapter"), Designer("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public class EmpresasTableAdapter : Component {
		/// <summary>
		/// Stays null until Adapter is first read. It then holds the table mapping and the INSERT
		/// command, and it gets its SelectCommand only when Fill or GetData runs.
		/// </summary>
		OleDbDataAdapter _adapter;
		/// <summary>
		/// Stays null until Connection is read or set. InitConnection fills it from the application
		/// settings only while it is still null.
		/// </summary>
		OleDbConnection _connection;
		/// <summary>
		/// Only stored here and copied onto commands by the Transaction setter. No code in this
		/// class begins, commits or rolls back a transaction.
		/// </summary>
		OleDbTransaction _transaction;
		/// <summary>
		/// A one-element array built by InitCommandCollection. Index 0 is the SELECT over all 74
		/// columns, which Fill and GetData both use.
		/// </summary>
		OleDbCommand[] _commandCollection;
		/// <summary>
		/// Read only by Fill. GetData never looks at it because it always fills a new table.
		/// </summary>
		bool _clearBeforeFill;
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		public EmpresasTableAdapter() {
			// Defaults to true, so a second Fill replaces the table's rows instead of adding to
			// whatever is already loaded. Callers that want to keep earlier rows must set it to
			// false before calling Fill.
			ClearBeforeFill = true;
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		protected internal OleDbDataAdapter Adapter {
			get {
				// The null check keeps one adapter for the object's lifetime. The first access
				// runs InitAdapter, which in turn reads Connection, so this one read can create
				// the connection as well.
				if ((_adapter == null)) {
					InitAdapter();
				}
				return _adapter;
			}
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		internal OleDbConnection Connection {
			get {
				// The first read creates the connection from the settings. Later reads return the
				// same object, so all commands built afterwards share it.
				if ((_connection == null)) {
					InitConnection();
				}
				return _connection;
			}
			set {
				// The field is stored before Adapter and CommandCollection are read. Those getters
				// may build the adapter or the SELECT for the first time, and they take their
				// connection from this field, so storing it first means newly built commands
				// already carry the new value.
				this._connection = value;
				// Each of the three adapter commands is rebound only if it exists. The null checks
				// skip any command the adapter was built without.
				if ((this.Adapter.InsertCommand != null)) {
					this.Adapter.InsertCommand.Connection = value;
				}
				if ((this.Adapter.DeleteCommand != null)) {
					this.Adapter.DeleteCommand.Connection = value;
				}
				if ((this.Adapter.UpdateCommand != null)) {
					this.Adapter.UpdateCommand.Connection = value;
				}
				// The SELECT in CommandCollection must follow too. Otherwise Fill and GetData
				// would keep querying through the old connection while Insert used the new one.
				for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
					if ((this.CommandCollection[i] != null)) {
						this.CommandCollection[i].Connection = value;
					}
				}
			}
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		internal OleDbTransaction Transaction {
			get {
				return this._transaction;
			}
			set {
				// The value is stored first so that each loop below reads the same object. OleDb
				// refuses to run a command whose Transaction does not match a pending local
				// transaction on its connection, so every command needs updating together.
				this._transaction = value;
				// Unlike the Connection setter, this loop has no null check on the elements. That
				// holds only because InitCommandCollection fills the single slot it creates.
				for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
					this.CommandCollection[i].Transaction = this._transaction;
				}
				// Reading Adapter builds it if needed, so the Adapter != null part is always true.
				// The null test on each command is what actually decides.
				if (((this.Adapter != null) 
							&& (this.Adapter.DeleteCommand != null))) {
					this.Adapter.DeleteCommand.Transaction = this._transaction;
				}
				if (((this.Adapter != null) 
							&& (this.Adapter.InsertCommand != null))) {
					// Insert runs InsertCommand directly and never looks at _transaction. This
					// assignment is therefore the only thing that puts an Insert inside the
					// caller's transaction.
					this.Adapter.InsertCommand.Transaction = this._transaction;
				}
				if (((this.Adapter != null) 
							&& (this.Adapter.UpdateCommand != null))) {
					this.Adapter.UpdateCommand.Transaction = this._transaction;
				}
			}
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		protected OleDbCommand[] CommandCollection {
			get {
				// Built on first read. InitCommandCollection reads Connection, so this read can
				// also trigger InitConnection.
				if ((_commandCollection == null)) {
					InitCommandCollection();
				}
				return _commandCollection;
			}
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		public bool ClearBeforeFill {
			get {
				return this._clearBeforeFill;
			}
			set {
				this._clearBeforeFill = value;
			}
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		void InitAdapter() {
			// Creates the adapter with a table mapping and an INSERT command only. The SELECT is
			// attached later by Fill and GetData, and no other command is created here.
			this._adapter = new OleDbDataAdapter();
			// The mapping sends a result set whose source table has the adapter's default name
			// "Table" into the DataSet table named Empresas.
			System.Data.Common.DataTableMapping tableMapping = new System.Data.Common.DataTableMapping();
			tableMapping.SourceTable = "Table";
			tableMapping.DataSetTable = "Empresas";
			// Each of the 74 entries pairs a source column with the table column of the same name.
			// A column renamed on either side needs its entry here changed as well.
			tableMapping.ColumnMappings.Add("EmRut", "EmRut");
			tableMapping.ColumnMappings.Add("EmDv", "EmDv");
			tableMapping.ColumnMappings.Add("EmNombreRs", "EmNombreRs");
			tableMapping.ColumnMappings.Add("EmpMaterno", "EmpMaterno");
			tableMapping.ColumnMappings.Add("EmApPaterno", "EmApPaterno");
			tableMapping.ColumnMappings.Add("EmGiro", "EmGiro");
			tableMapping.ColumnMappings.Add("EmCalle", "EmCalle");
			tableMapping.ColumnMappings.Add("EmNumero", "EmNumero");
			tableMapping.ColumnMappings.Add("EmOficina", "EmOficina");
			tableMapping.ColumnMappings.Add("EmVilla", "EmVilla");
			tableMapping.ColumnMappings.Add("EmComunaCodigo", "EmComunaCodigo");
			tableMapping.ColumnMappings.Add("EmComunaNombre", "EmComunaNombre");
			tableMapping.ColumnMappings.Add("EmCiudadCodigo", "EmCiudadCodigo");
			tableMapping.ColumnMappings.Add("EmCiudadNombre", "EmCiudadNombre");
			tableMapping.ColumnMappings.Add("EmTelefono", "EmTelefono");
			tableMapping.ColumnMappings.Add("EmTelefono2", "EmTelefono2");
			tableMapping.ColumnMappings.Add("EmCelular", "EmCelular");
			tableMapping.ColumnMappings.Add("EmCorreo", "EmCorreo");
			tableMapping.ColumnMappings.Add("EmRepLegRut", "EmRepLegRut");
			tableMapping.ColumnMappings.Add("EmRepLegDv", "EmRepLegDv");
			tableMapping.ColumnMappings.Add("EmRepLegNombres", "EmRepLegNombres");
			tableMapping.ColumnMappings.Add("EmRepLegApPat", "EmRepLegApPat");
			tableMapping.ColumnMappings.Add("EmRepLegApMat", "EmRepLegApMat");
			tableMapping.ColumnMappings.Add("EmCcaf", "EmCcaf");
			tableMapping.ColumnMappings.Add("EmMutual", "EmMutual");
			tableMapping.ColumnMappings.Add("EmAccTr", "EmAccTr");
			tableMapping.ColumnMappings.Add("EmPpm", "EmPpm");
			tableMapping.ColumnMappings.Add("EmMesLab", "EmMesLab");
			tableMapping.ColumnMappings.Add("EmCalcGrat", "EmCalcGrat");
			tableMapping.ColumnMappings.Add("EmCalcHr50", "EmCalcHr50");
			tableMapping.ColumnMappings.Add("EmCalHr100", "EmCalHr100");
			tableMapping.ColumnMappings.Add("EmActEc", "EmActEc");
			tableMapping.ColumnMappings.Add("EmIvaProp", "EmIvaProp");
			tableMapping.ColumnMappings.Add("EmCtSueldo", "EmCtSueldo");
			tableMapping.ColumnMappings.Add("EmCtGratif", "EmCtGratif");
			tableMapping.ColumnMappings.Add("EmCtHrsExt", "EmCtHrsExt");
			tableMapping.ColumnMappings.Add("EmCtBonos", "EmCtBonos");
			tableMapping.ColumnMappings.Add("EmCtOtImpo", "EmCtOtImpo");
			tableMapping.ColumnMappings.Add("EmCtAsFami", "EmCtAsFami");
			tableMapping.ColumnMappings.Add("EmCtMovili", "EmCtMovili");
			tableMapping.ColumnMappings.Add("EmCtColaci", "EmCtColaci");
			tableMapping.ColumnMappings.Add("EmCtOtNoIm", "EmCtOtNoIm");
			tableMapping.ColumnMappings.Add("EmCtApEmpr", "EmCtApEmpr");
			tableMapping.ColumnMappings.Add("EmCtSCes16", "EmCtSCes16");
			tableMapping.ColumnMappings.Add("EmCtSCes08", "EmCtSCes08");
			tableMapping.ColumnMappings.Add("EmCtSInval", "EmCtSInval");
			tableMapping.ColumnMappings.Add("EmCtIndemn", "EmCtIndemn");
			tableMapping.ColumnMappings.Add("EmCtVacaXf", "EmCtVacaXf");
			tableMapping.ColumnMappings.Add("EmCtIsaxpa", "EmCtIsaxpa");
			tableMapping.ColumnMappings.Add("EmCtAfpxpa", "EmCtAfpxpa");
			tableMapping.ColumnMappings.Add("EmCtInpxpa", "EmCtInpxpa");
			tableMapping.ColumnMappings.Add("EmCtImptou", "EmCtImptou");
			tableMapping.ColumnMappings.Add("EmCtRemxpa", "EmCtRemxpa");
			tableMapping.ColumnMappings.Add("EmCtMutxpa", "EmCtMutxpa");
			tableMapping.ColumnMappings.Add("EmCtCcafpa", "EmCtCcafpa");
			tableMapping.ColumnMappings.Add("EmCtAntici", "EmCtAntici");
			tableMapping.ColumnMappings.Add("EmCtOtDesc", "EmCtOtDesc");
			tableMapping.ColumnMappings.Add("EmCtHonxpa", "EmCtHonxpa");
			tableMapping.ColumnMappings.Add("EmCtRetxpa", "EmCtRetxpa");
			tableMapping.ColumnMappings.Add("EmCtClient", "EmCtClient");
			tableMapping.ColumnMappings.Add("EmCtCliebo", "EmCtCliebo");
			tableMapping.ColumnMappings.Add("EmCtIvaDeb", "EmCtIvaDeb");
			tableMapping.ColumnMappings.Add("EmCtVentas", "EmCtVentas");
			tableMapping.ColumnMappings.Add("EmCtProvee", "EmCtProvee");
			tableMapping.ColumnMappings.Add("EmCtIvaCre", "EmCtIvaCre");
			tableMapping.ColumnMappings.Add("EmCtIvaIla", "EmCtIvaIla");
			tableMapping.ColumnMappings.Add("EmCtIvaRetC", "EmCtIvaRetC");
			tableMapping.ColumnMappings.Add("EmCtIvaRetV", "EmCtIvaRetV");
			tableMapping.ColumnMappings.Add("EmRegTrib", "EmRegTrib");
			tableMapping.ColumnMappings.Add("EmSegSii", "EmSegSii");
			tableMapping.ColumnMappings.Add("EmClogo", "EmClogo");
			tableMapping.ColumnMappings.Add("EmClogo1", "EmClogo1");
			tableMapping.ColumnMappings.Add("EmVigente", "EmVigente");
			tableMapping.ColumnMappings.Add("EmSoloRta", "EmSoloRta");
			// The mapping takes effect only once it is added to the adapter's TableMappings.
			// Building it without this line would leave the column pairs unused.
			this._adapter.TableMappings.Add(tableMapping);
			// This is the only adapter command created here. Insert uses it directly, and Update
			// uses it for rows in the Added state.
			this._adapter.InsertCommand = new System.Data.OleDb.OleDbCommand();
			// Reading Connection rather than the field creates the connection on first use. It
			// also means a connection set earlier through the setter is the one the INSERT uses.
			this._adapter.InsertCommand.Connection = this.Connection;
			// OleDb binds "?" placeholders by position, not by name. The 74 columns listed, the 74
			// placeholders and the 74 Parameters added below must therefore stay in the same
			// order, and a new column has to be added to all three and to the indexes in Insert.
			this._adapter.InsertCommand.CommandText = "INSERT INTO `Empresas` (`EmRut`, `EmDv`, `EmNombreRs`, `EmpMaterno`, `EmApPaterno" +
				"`, `EmGiro`, `EmCalle`, `EmNumero`, `EmOficina`, `EmVilla`, `EmComunaCodigo`, `" +
				"EmComunaNombre`, `EmCiudadCodigo`, `EmCiudadNombre`, `EmTelefono`, `EmTelefono2" +
				"`, `EmCelular`, `EmCorreo`, `EmRepLegRut`, `EmRepLegDv`, `EmRepLegNombres`, `Em" +
				"RepLegApPat`, `EmRepLegApMat`, `EmCcaf`, `EmMutual`, `EmAccTr`, `EmPpm`, `EmMesL" +
				"ab`, `EmCalcGrat`, `EmCalcHr50`, `EmCalHr100`, `EmActEc`, `EmIvaProp`, `EmCtSuel" +
				"do`, `EmCtGratif`, `EmCtHrsExt`, `EmCtBonos`, `EmCtOtImpo`, `EmCtAsFami`, `EmCtM" +
				"ovili`, `EmCtColaci`, `EmCtOtNoIm`, `EmCtApEmpr`, `EmCtSCes16`, `EmCtSCes08`, `E" +
				"mCtSInval`, `EmCtIndemn`, `EmCtVacaXf`, `EmCtIsaxpa`, `EmCtAfpxpa`, `EmCtInpxpa`," +
				" `EmCtImptou`, `EmCtRemxpa`, `EmCtMutxpa`, `EmCtCcafpa`, `EmCtAntici`, `EmCtOtDes" +
				"c`, `EmCtHonxpa`, `EmCtRetxpa`, `EmCtClient`, `EmCtCliebo`, `EmCtIvaDeb`, `EmCtVe" +
				"ntas`, `EmCtProvee`, `EmCtIvaCre`, `EmCtIvaIla`, `EmCtIvaRetC`, `EmCtIvaRetV`, `E" +
				"mRegTrib`, `EmSegSii`, `EmClogo`, `EmClogo1`, `EmVigente`, `EmSoloRta`) VALUES (" +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
				"?, ?, ?, ?)";
			// Text means the provider runs the string as SQL instead of looking it up as a stored
			// procedure or table name.
			this._adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			// When Update pushes an added row, each parameter reads the Current version of its
			// same-named source column. When Insert runs, its Value is overwritten instead. Size,
			// precision and scale are left at 0, and the trailing null is only a starting value.
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRut", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRut", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmDv", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmDv", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmNombreRs", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmNombreRs", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmpMaterno", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmpMaterno", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmApPaterno", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmApPaterno", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmGiro", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmGiro", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCalle", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCalle", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmNumero", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmNumero", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmOficina", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmOficina", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmVilla", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmVilla", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmComunaCodigo", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmComunaCodigo", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmComunaNombre", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmComunaNombre", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCiudadCodigo", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCiudadCodigo", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCiudadNombre", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCiudadNombre", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmTelefono", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmTelefono", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmTelefono2", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmTelefono2", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCelular", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCelular", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCorreo", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCorreo", System.Data.DataRowVersion.Current, false, null));
			// EmRepLegRut is bound as Double, like EmRut at index 0. Insert therefore takes it as
			// a nullable double rather than a string, even though its companion EmRepLegDv is
			// WChar.
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRepLegRut", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRepLegRut", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRepLegDv", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRepLegDv", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRepLegNombres", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRepLegNombres", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRepLegApPat", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRepLegApPat", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRepLegApMat", System.Data.OleDb.OleDbType.WChar, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRepLegApMat", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCcaf", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCcaf", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmMutual", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmMutual", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmAccTr", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmAccTr", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmPpm", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmPpm", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmMesLab", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmMesLab", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCalcGrat", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCalcGrat", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCalcHr50", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCalcHr50", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCalHr100", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCalHr100", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmActEc", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmActEc", System.Data.DataRowVersion.Current, false, null));
			// EmIvaProp, at index 32, is bound as Boolean, as are EmVigente and EmSoloRta at 72
			// and 73. Insert takes these three as plain bool arguments, which have no null case.
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmIvaProp", System.Data.OleDb.OleDbType.Boolean, 0, System.Data.ParameterDirection.Input, 0, 0, "EmIvaProp", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtSueldo", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtSueldo", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtGratif", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtGratif", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtHrsExt", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtHrsExt", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtBonos", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtBonos", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtOtImpo", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtOtImpo", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtAsFami", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtAsFami", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtMovili", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtMovili", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtColaci", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtColaci", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtOtNoIm", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtOtNoIm", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtApEmpr", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtApEmpr", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtSCes16", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtSCes16", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtSCes08", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtSCes08", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtSInval", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtSInval", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIndemn", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIndemn", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtVacaXf", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtVacaXf", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIsaxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIsaxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtAfpxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtAfpxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtInpxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtInpxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtImptou", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtImptou", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtRemxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtRemxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtMutxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtMutxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtCcafpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtCcafpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtAntici", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtAntici", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtOtDesc", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtOtDesc", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtHonxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtHonxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtRetxpa", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtRetxpa", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtClient", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtClient", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtCliebo", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtCliebo", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIvaDeb", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIvaDeb", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtVentas", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtVentas", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtProvee", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtProvee", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIvaCre", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIvaCre", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIvaIla", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIvaIla", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIvaRetC", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIvaRetC", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmCtIvaRetV", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmCtIvaRetV", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmRegTrib", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmRegTrib", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmSegSii", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, 0, 0, "EmSegSii", System.Data.DataRowVersion.Current, false, null));
			// EmClogo and EmClogo1, at indexes 70 and 71, are bound as LongVarBinary. Insert
			// passes them byte arrays, and a null array becomes DBNull.
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmClogo", System.Data.OleDb.OleDbType.LongVarBinary, 0, System.Data.ParameterDirection.Input, 0, 0, "EmClogo", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmClogo1", System.Data.OleDb.OleDbType.LongVarBinary, 0, System.Data.ParameterDirection.Input, 0, 0, "EmClogo1", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmVigente", System.Data.OleDb.OleDbType.Boolean, 0, System.Data.ParameterDirection.Input, 0, 0, "EmVigente", System.Data.DataRowVersion.Current, false, null));
			this._adapter.InsertCommand.Parameters.Add(new System.Data.OleDb.OleDbParameter("EmSoloRta", System.Data.OleDb.OleDbType.Boolean, 0, System.Data.ParameterDirection.Input, 0, 0, "EmSoloRta", System.Data.DataRowVersion.Current, false, null));
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		void InitConnection() {
			// Called only while _connection is null. Once a connection exists, a change to the
			// settings value has no effect on this object.
			this._connection = new System.Data.OleDb.OleDbConnection();
			this._connection.ConnectionString = global::Sistema_de_Control_de_Bancos.Properties.Settings.Default.BrariliaBancosConnectionString;
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
		void InitCommandCollection() {
			// The array has exactly one slot. The Transaction setter relies on that slot being
			// filled, because it loops over the array without null checks.
			this._commandCollection = new System.Data.OleDb.OleDbCommand[1];
			this._commandCollection[0] = new System.Data.OleDb.OleDbCommand();
			// Reading Connection here, rather than the field, ensures the SELECT is bound to a
			// real connection even when no connection existed yet.
			this._commandCollection[0].Connection = this.Connection;
			// Lists the same 74 columns, in the same order, as the INSERT and the table mapping.
			// With no WHERE clause, every Fill and GetData loads every row of Empresas.
			this._commandCollection[0].CommandText = @"SELECT EmRut, EmDv, EmNombreRs, EmpMaterno, EmApPaterno, EmGiro, EmCalle, EmNumero, EmOficina, EmVilla, EmComunaCodigo, EmComunaNombre, EmCiudadCodigo, EmCiudadNombre, EmTelefono, EmTelefono2, EmCelular, EmCorreo, EmRepLegRut, EmRepLegDv, EmRepLegNombres, EmRepLegApPat, EmRepLegApMat, EmCcaf, EmMutual, EmAccTr, EmPpm, EmMesLab, EmCalcGrat, EmCalcHr50, EmCalHr100, EmActEc, EmIvaProp, EmCtSueldo, EmCtGratif, EmCtHrsExt, EmCtBonos, EmCtOtImpo, EmCtAsFami, EmCtMovili, EmCtColaci, EmCtOtNoIm, EmCtApEmpr, EmCtSCes16, EmCtSCes08, EmCtSInval, EmCtIndemn, EmCtVacaXf, EmCtIsaxpa, EmCtAfpxpa, EmCtInpxpa, EmCtImptou, EmCtRemxpa, EmCtMutxpa, EmCtCcafpa, EmCtAntici, EmCtOtDesc, EmCtHonxpa, EmCtRetxpa, EmCtClient, EmCtCliebo, EmCtIvaDeb, EmCtVentas, EmCtProvee, EmCtIvaCre, EmCtIvaIla, EmCtIvaRetC, EmCtIvaRetV, EmRegTrib, EmSegSii, EmClogo, EmClogo1, EmVigente, EmSoloRta FROM Empresas";
			this._commandCollection[0].CommandType = System.Data.CommandType.Text;
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter"), DataObjectMethod(DataObjectMethodType.Fill, true)]
		public virtual int Fill(DatosSistBcos.EmpresasDataTable dataTable) {
			// The SELECT is assigned on every call because the adapter is built without one. Fill
			// and GetData share this same command.
			this.Adapter.SelectCommand = this.CommandCollection[0];
			// Clearing first means the returned count equals the rows now in the table. For
			// example, 12 rows in Empresas leave 12 rows and return 12.
			if ((this.ClearBeforeFill == true)) {
				dataTable.Clear();
			}
			// DbDataAdapter.Fill opens a closed connection for the call and closes it afterwards.
			// It returns the number of rows added or refreshed in dataTable.
			int returnValue = this.Adapter.Fill(dataTable);
			return returnValue;
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter"), DataObjectMethod(DataObjectMethodType.Select, true)]
		public virtual DatosSistBcos.EmpresasDataTable GetData() {
			this.Adapter.SelectCommand = this.CommandCollection[0];
			// A new table is created on each call, so ClearBeforeFill plays no part here.
			DatosSistBcos.EmpresasDataTable dataTable = new DatosSistBcos.EmpresasDataTable();
			// The row count that Fill returns is dropped. The caller gets the table and reads its
			// Rows.Count if the count is needed.
			this.Adapter.Fill(dataTable);
			return dataTable;
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter")]
		public virtual int Update(DatosSistBcos.EmpresasDataTable dataTable) {
			// Rows are sent according to their RowState, and added rows go through the INSERT
			// built in InitAdapter. The result is the number of rows the adapter wrote, and
			// unchanged rows are skipped.
			return this.Adapter.Update(dataTable);
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter")]
		public virtual int Update(DatosSistBcos dataSet) {
			// Picks the table out of the dataset by the name Empresas. Rows in the dataset's other
			// tables are not touched.
			return this.Adapter.Update(dataSet, "Empresas");
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter")]
		public virtual int Update(DataRow dataRow) {
			// Wraps the single row in a one-element array, so it goes through the same adapter
			// call as Update(DataRow[]).
			return this.Adapter.Update(new DataRow[] {
					dataRow});
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter")]
		public virtual int Update(DataRow[] dataRows) {
			// The rows are sent in array order, each according to its own RowState.
			return this.Adapter.Update(dataRows);
		}
		
		[DebuggerNonUserCode, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0"), HelpKeyword("vs.data.TableAdapter"), DataObjectMethod(DataObjectMethodType.Insert, true)]
		public virtual int Insert(System.Nullable<double> EmRut, string EmDv, string EmNombreRs, string EmpMaterno, string EmApPaterno, string EmGiro, string EmCalle, string EmNumero, string EmOficina, string EmVilla, string EmComunaCodigo, string EmComunaNombre, string EmCiudadCodigo, string EmCiudadNombre, string EmTelefono, string EmTelefono2, string EmCelular, string EmCorreo, System.Nullable<double> EmRepLegRut, string EmRepLegDv, string EmRepLegNombres, string EmRepLegApPat, string EmRepLegApMat, System.Nullable<double> EmCcaf, System.Nullable<double> EmMutual, System.Nullable<double> EmAccTr, System.Nullable<double> EmPpm, System.Nullable<double> EmMesLab, System.Nullable<double> EmCalcGrat, System.Nullable<double> EmCalcHr50, System.Nullable<double> EmCalHr100, System.Nullable<double> EmActEc, bool EmIvaProp, System.Nullable<double> EmCtSueldo, System.Nullable<double> EmCtGratif, System.Nullable<double> EmCtHrsExt, System.Nullable<double> EmCtBonos, System.Nullable<double> EmCtOtImpo, System.Nullable<double> EmCtAsFami, System.Nullable<double> EmCtMovili, System.Nullable<double> EmCtColaci, System.Nullable<double> EmCtOtNoIm, System.Nullable<double> EmCtApEmpr, System.Nullable<double> EmCtSCes16, System.Nullable<double> EmCtSCes08, System.Nullable<double> EmCtSInval, System.Nullable<double> EmCtIndemn, System.Nullable<double> EmCtVacaXf, System.Nullable<double> EmCtIsaxpa, System.Nullable<double> EmCtAfpxpa, System.Nullable<double> EmCtInpxpa, System.Nullable<double> EmCtImptou, System.Nullable<double> EmCtRemxpa, System.Nullable<double> EmCtMutxpa, System.Nullable<double> EmCtCcafpa, System.Nullable<double> EmCtAntici, System.Nullable<double> EmCtOtDesc, System.Nullable<double> EmCtHonxpa, System.Nullable<double> EmCtRetxpa, System.Nullable<double> EmCtClient, System.Nullable<double> EmCtCliebo, System.Nullable<double> EmCtIvaDeb, System.Nullable<double> EmCtVentas, System.Nullable<double> EmCtProvee, System.Nullable<double> EmCtIvaCre, System.Nullable<double> EmCtIvaIla, System.Nullable<double> EmCtIvaRetC, System.Nullable<double> EmCtIvaRetV, System.Nullable<double> EmRegTrib, System.Nullable<double> EmSegSii, byte[] EmClogo, byte[] EmClogo1, bool EmVigente, bool EmSoloRta) {
			// A nullable number is copied when it has a value and replaced by DBNull.Value
			// otherwise, because ADO.NET sends DBNull.Value as SQL NULL. Index 0 is EmRut, the
			// first placeholder in the INSERT.
			if ((EmRut.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[0].Value = ((double)(EmRut.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[0].Value = System.DBNull.Value;
			}
			// A null string becomes DBNull.Value. An empty string is not null, so it is sent as an
			// empty value rather than as NULL.
			if ((EmDv == null)) {
				this.Adapter.InsertCommand.Parameters[1].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[1].Value = ((string)(EmDv));
			}
			if ((EmNombreRs == null)) {
				this.Adapter.InsertCommand.Parameters[2].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[2].Value = ((string)(EmNombreRs));
			}
			if ((EmpMaterno == null)) {
				this.Adapter.InsertCommand.Parameters[3].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[3].Value = ((string)(EmpMaterno));
			}
			if ((EmApPaterno == null)) {
				this.Adapter.InsertCommand.Parameters[4].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[4].Value = ((string)(EmApPaterno));
			}
			if ((EmGiro == null)) {
				this.Adapter.InsertCommand.Parameters[5].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[5].Value = ((string)(EmGiro));
			}
			if ((EmCalle == null)) {
				this.Adapter.InsertCommand.Parameters[6].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[6].Value = ((string)(EmCalle));
			}
			if ((EmNumero == null)) {
				this.Adapter.InsertCommand.Parameters[7].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[7].Value = ((string)(EmNumero));
			}
			if ((EmOficina == null)) {
				this.Adapter.InsertCommand.Parameters[8].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[8].Value = ((string)(EmOficina));
			}
			if ((EmVilla == null)) {
				this.Adapter.InsertCommand.Parameters[9].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[9].Value = ((string)(EmVilla));
			}
			if ((EmComunaCodigo == null)) {
				this.Adapter.InsertCommand.Parameters[10].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[10].Value = ((string)(EmComunaCodigo));
			}
			if ((EmComunaNombre == null)) {
				this.Adapter.InsertCommand.Parameters[11].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[11].Value = ((string)(EmComunaNombre));
			}
			if ((EmCiudadCodigo == null)) {
				this.Adapter.InsertCommand.Parameters[12].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[12].Value = ((string)(EmCiudadCodigo));
			}
			if ((EmCiudadNombre == null)) {
				this.Adapter.InsertCommand.Parameters[13].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[13].Value = ((string)(EmCiudadNombre));
			}
			if ((EmTelefono == null)) {
				this.Adapter.InsertCommand.Parameters[14].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[14].Value = ((string)(EmTelefono));
			}
			if ((EmTelefono2 == null)) {
				this.Adapter.InsertCommand.Parameters[15].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[15].Value = ((string)(EmTelefono2));
			}
			if ((EmCelular == null)) {
				this.Adapter.InsertCommand.Parameters[16].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[16].Value = ((string)(EmCelular));
			}
			if ((EmCorreo == null)) {
				this.Adapter.InsertCommand.Parameters[17].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[17].Value = ((string)(EmCorreo));
			}
			// Index 18 switches back to the nullable-double pattern for EmRepLegRut. The index
			// must match the column's position in the INSERT list, since the placeholders are
			// bound by position.
			if ((EmRepLegRut.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[18].Value = ((double)(EmRepLegRut.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[18].Value = System.DBNull.Value;
			}
			if ((EmRepLegDv == null)) {
				this.Adapter.InsertCommand.Parameters[19].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[19].Value = ((string)(EmRepLegDv));
			}
			if ((EmRepLegNombres == null)) {
				this.Adapter.InsertCommand.Parameters[20].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[20].Value = ((string)(EmRepLegNombres));
			}
			if ((EmRepLegApPat == null)) {
				this.Adapter.InsertCommand.Parameters[21].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[21].Value = ((string)(EmRepLegApPat));
			}
			if ((EmRepLegApMat == null)) {
				this.Adapter.InsertCommand.Parameters[22].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[22].Value = ((string)(EmRepLegApMat));
			}
			// Indexes 23 through 31 are nullable doubles in column order, from EmCcaf to EmActEc.
			// Each one becomes DBNull.Value when it has no value.
			if ((EmCcaf.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[23].Value = ((double)(EmCcaf.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[23].Value = System.DBNull.Value;
			}
			if ((EmMutual.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[24].Value = ((double)(EmMutual.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[24].Value = System.DBNull.Value;
			}
			if ((EmAccTr.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[25].Value = ((double)(EmAccTr.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[25].Value = System.DBNull.Value;
			}
			if ((EmPpm.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[26].Value = ((double)(EmPpm.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[26].Value = System.DBNull.Value;
			}
			if ((EmMesLab.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[27].Value = ((double)(EmMesLab.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[27].Value = System.DBNull.Value;
			}
			if ((EmCalcGrat.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[28].Value = ((double)(EmCalcGrat.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[28].Value = System.DBNull.Value;
			}
			if ((EmCalcHr50.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[29].Value = ((double)(EmCalcHr50.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[29].Value = System.DBNull.Value;
			}
			if ((EmCalHr100.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[30].Value = ((double)(EmCalHr100.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[30].Value = System.DBNull.Value;
			}
			if ((EmActEc.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[31].Value = ((double)(EmActEc.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[31].Value = System.DBNull.Value;
			}
			// EmIvaProp is a plain bool, so it goes straight in at index 32 with no DBNull branch.
			// This method cannot insert NULL into that column.
			this.Adapter.InsertCommand.Parameters[32].Value = ((bool)(EmIvaProp));
			// Indexes 33 through 69 continue the nullable-double pattern, from EmCtSueldo to
			// EmSegSii, in the same order as the column list.
			if ((EmCtSueldo.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[33].Value = ((double)(EmCtSueldo.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[33].Value = System.DBNull.Value;
			}
			if ((EmCtGratif.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[34].Value = ((double)(EmCtGratif.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[34].Value = System.DBNull.Value;
			}
			if ((EmCtHrsExt.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[35].Value = ((double)(EmCtHrsExt.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[35].Value = System.DBNull.Value;
			}
			if ((EmCtBonos.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[36].Value = ((double)(EmCtBonos.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[36].Value = System.DBNull.Value;
			}
			if ((EmCtOtImpo.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[37].Value = ((double)(EmCtOtImpo.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[37].Value = System.DBNull.Value;
			}
			if ((EmCtAsFami.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[38].Value = ((double)(EmCtAsFami.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[38].Value = System.DBNull.Value;
			}
			if ((EmCtMovili.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[39].Value = ((double)(EmCtMovili.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[39].Value = System.DBNull.Value;
			}
			if ((EmCtColaci.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[40].Value = ((double)(EmCtColaci.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[40].Value = System.DBNull.Value;
			}
			if ((EmCtOtNoIm.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[41].Value = ((double)(EmCtOtNoIm.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[41].Value = System.DBNull.Value;
			}
			if ((EmCtApEmpr.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[42].Value = ((double)(EmCtApEmpr.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[42].Value = System.DBNull.Value;
			}
			if ((EmCtSCes16.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[43].Value = ((double)(EmCtSCes16.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[43].Value = System.DBNull.Value;
			}
			if ((EmCtSCes08.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[44].Value = ((double)(EmCtSCes08.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[44].Value = System.DBNull.Value;
			}
			if ((EmCtSInval.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[45].Value = ((double)(EmCtSInval.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[45].Value = System.DBNull.Value;
			}
			if ((EmCtIndemn.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[46].Value = ((double)(EmCtIndemn.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[46].Value = System.DBNull.Value;
			}
			if ((EmCtVacaXf.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[47].Value = ((double)(EmCtVacaXf.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[47].Value = System.DBNull.Value;
			}
			if ((EmCtIsaxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[48].Value = ((double)(EmCtIsaxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[48].Value = System.DBNull.Value;
			}
			if ((EmCtAfpxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[49].Value = ((double)(EmCtAfpxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[49].Value = System.DBNull.Value;
			}
			if ((EmCtInpxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[50].Value = ((double)(EmCtInpxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[50].Value = System.DBNull.Value;
			}
			if ((EmCtImptou.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[51].Value = ((double)(EmCtImptou.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[51].Value = System.DBNull.Value;
			}
			if ((EmCtRemxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[52].Value = ((double)(EmCtRemxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[52].Value = System.DBNull.Value;
			}
			if ((EmCtMutxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[53].Value = ((double)(EmCtMutxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[53].Value = System.DBNull.Value;
			}
			if ((EmCtCcafpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[54].Value = ((double)(EmCtCcafpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[54].Value = System.DBNull.Value;
			}
			if ((EmCtAntici.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[55].Value = ((double)(EmCtAntici.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[55].Value = System.DBNull.Value;
			}
			if ((EmCtOtDesc.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[56].Value = ((double)(EmCtOtDesc.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[56].Value = System.DBNull.Value;
			}
			if ((EmCtHonxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[57].Value = ((double)(EmCtHonxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[57].Value = System.DBNull.Value;
			}
			if ((EmCtRetxpa.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[58].Value = ((double)(EmCtRetxpa.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[58].Value = System.DBNull.Value;
			}
			if ((EmCtClient.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[59].Value = ((double)(EmCtClient.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[59].Value = System.DBNull.Value;
			}
			if ((EmCtCliebo.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[60].Value = ((double)(EmCtCliebo.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[60].Value = System.DBNull.Value;
			}
			if ((EmCtIvaDeb.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[61].Value = ((double)(EmCtIvaDeb.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[61].Value = System.DBNull.Value;
			}
			if ((EmCtVentas.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[62].Value = ((double)(EmCtVentas.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[62].Value = System.DBNull.Value;
			}
			if ((EmCtProvee.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[63].Value = ((double)(EmCtProvee.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[63].Value = System.DBNull.Value;
			}
			if ((EmCtIvaCre.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[64].Value = ((double)(EmCtIvaCre.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[64].Value = System.DBNull.Value;
			}
			if ((EmCtIvaIla.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[65].Value = ((double)(EmCtIvaIla.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[65].Value = System.DBNull.Value;
			}
			if ((EmCtIvaRetC.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[66].Value = ((double)(EmCtIvaRetC.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[66].Value = System.DBNull.Value;
			}
			if ((EmCtIvaRetV.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[67].Value = ((double)(EmCtIvaRetV.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[67].Value = System.DBNull.Value;
			}
			if ((EmRegTrib.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[68].Value = ((double)(EmRegTrib.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[68].Value = System.DBNull.Value;
			}
			if ((EmSegSii.HasValue == true)) {
				this.Adapter.InsertCommand.Parameters[69].Value = ((double)(EmSegSii.Value));
			}
			else {
				this.Adapter.InsertCommand.Parameters[69].Value = System.DBNull.Value;
			}
			// A null byte array becomes DBNull.Value. A non-null array is passed through as is,
			// including an empty one.
			if ((EmClogo == null)) {
				this.Adapter.InsertCommand.Parameters[70].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[70].Value = ((object)(EmClogo));
			}
			if ((EmClogo1 == null)) {
				this.Adapter.InsertCommand.Parameters[71].Value = System.DBNull.Value;
			}
			else {
				this.Adapter.InsertCommand.Parameters[71].Value = ((object)(EmClogo1));
			}
			// The last two values are plain bools, like index 32, and are always sent as true or
			// false.
			this.Adapter.InsertCommand.Parameters[72].Value = ((bool)(EmVigente));
			this.Adapter.InsertCommand.Parameters[73].Value = ((bool)(EmSoloRta));
			// The state is captured before any Open so the finally block can restore it. A
			// connection that was Closed is closed again, while one the caller opened, for example
			// to run a Transaction, stays open.
			ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
			// Testing the Open bit with & rather than comparing for equality treats a connection
			// that is open and also executing or fetching as already open. Such a connection is
			// not opened a second time.
			if (((this.Adapter.InsertCommand.Connection.State & ConnectionState.Open) 
						!= ConnectionState.Open)) {
				this.Adapter.InsertCommand.Connection.Open();
			}
			int returnValue;
			try {
				// ExecuteNonQuery returns the number of rows affected, which is 1 for this
				// single-row INSERT when it succeeds. If it throws, the exception reaches the
				// caller only after the finally block has run.
				returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
			}
			finally {
				// Only a connection this call found Closed is closed here. A connection in any
				// other state is left as it was, so a caller who opened it keeps it open.
				if ((previousConnectionState == ConnectionState.Closed)) {
					this.Adapter.InsertCommand.Connection.Close();
				}
			}
			// The count is returned only when the INSERT ran without throwing. Otherwise the
			// exception propagates and no value is returned.
			return returnValue;
		}
	}
}
#pragma warning restore 1591
