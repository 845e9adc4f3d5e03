/*
 * Describes one binding between an item labelled by id, code, name and index and a data schema: a
 * bound table and column, plus a related table and the column shown from it. The setters cascade
 * so a binding never keeps parts of an earlier choice: a new DataSchema clears both tables and
 * both columns, and a new BindedTable clears the column. Callers must therefore assign schema,
 * then table, then column.
 */
using System;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms {
	public class DataBind : IObject {
		private int id;
		private string code;
		private string name;
		private string index;
		private DataSchema schema;
		private DataSchemaTable bindedTable;
		private DataSchemaColumn bindedColumn;
		private DataSchemaTable relatedTable;
		private DataSchemaColumn relatedDisplayColumn;


		public DataBind() {
		}
		public DataSchema DataSchema {
			get {
				return schema;
			}
			set {
				// Comparison is by reference, so assigning the same schema again keeps the
				// existing table and column choices.
				if (schema != value) {
					schema = value;
					bindedTable = null;
					bindedColumn = null;
					relatedTable = null;
					relatedDisplayColumn = null;
				}
			}
		}
		public DataSchemaTable BindedTable {
			get {
				return bindedTable;
			}
			set {
				if (bindedTable != value) {
					bindedTable = value;
					bindedColumn = null;
				}
			}
		}
		public DataSchemaColumn BindedColumn {
			get {
				return bindedColumn;
			}
			set {
				if (bindedColumn == value) {
					return;
				}
				else {
					// A null column, or one whose Table is not the currently bound table, is
					// ignored without error, so a column assigned before its table is dropped.
					if (value == null || value.Table != bindedTable) {
						return;
					}
				}
				bindedColumn = value;
			}
		}
		public DataSchemaTable RelatedTable {
			get {
				return relatedTable;
			}
		}
		public DataSchemaColumnCollection RelatedColumns {
			get {
				return relatedTable.Columns;
			}
		}
		public DataSchemaColumn RelatedDisplayColumn {
			get {
				return relatedDisplayColumn;
			}
			set {
				if (relatedDisplayColumn != value) {
					relatedDisplayColumn = value;
				}
			}
		}
		public int Id {
			get {
				return id;
			}
			set {
				id = value;
			}
		}
		public string Code {
			get {
				return code;
			}
			set {
				code = value;
			}
		}
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		public string Index {
			get {
				return index;
			}
			set {
				index = value;
			}
		}
		/// <summary>
		/// Fields are copied directly, bypassing the setters and their resets; the copy shares the
		/// same schema, table and column objects.
		/// </summary>
		public DataBind Copy() {
			DataBind databind = new DataBind();
			databind.id = this.id;
			databind.code = this.code;
			databind.index = this.index;
			databind.name = this.name;
			databind.schema = this.schema;
			databind.bindedTable = this.bindedTable;
			databind.bindedColumn = this.bindedColumn;
			databind.relatedTable = this.relatedTable;
			databind.relatedDisplayColumn = this.relatedDisplayColumn;
			return databind;
		}
		public override string ToString() {
			// Concatenation treats a null index as empty, giving " Name"; index "3" and name "Qty"
			// give "3 Qty".
			return this.index + " " + this.name;
		}
	}
}
