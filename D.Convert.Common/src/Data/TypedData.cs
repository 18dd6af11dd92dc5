using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace D.Convert.Data
{
    /// <summary>
    /// Base of the hand-written typed DataSets: name, namespace and tables; a table property looks
    /// its table up by the property's own name.
    /// </summary>
    public abstract class TypedDataSet : DataSet
    {
        protected TypedDataSet(string name, string ns, params DataTable[] tables)
        {
            DataSetName = name;
            Namespace = ns;
            foreach (var table in tables)
            {
                Tables.Add(table);
            }
        }

        protected T Table<T>([CallerMemberName] string name = null) where T : DataTable => (T)Tables[name];
    }

    /// <summary>
    /// Base of the typed rows. A property reads and writes the column of its own name; DBNull reads
    /// as null (strings) or the default value, like a typed DataSet whose nullValue is _null.
    /// </summary>
    public abstract class TypedRow : DataRow
    {
        protected TypedRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>([CallerMemberName] string column = null) => this[column] is T value ? value : default;

        protected void Set<T>(T value, [CallerMemberName] string column = null) => this[column] = (object)value ?? DBNull.Value;
    }

    /// <summary>
    /// Base of the typed tables: column set-up, the typed indexer, Count and the AddXRow helper.
    /// </summary>
    public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : TypedRow
    {
        private readonly Func<DataRowBuilder, TRow> _newRow;

        protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow)
        {
            TableName = name;
            _newRow = newRow;
        }

        public TRow this[int index] => (TRow)Rows[index];

        public int Count => Rows.Count;

        protected void AddColumns(Type type, params string[] names)
        {
            foreach (var name in names)
            {
                Columns.Add(name, type);
            }
        }

        /// <summary>Primary key column; an auto-increment key numbers new rows from 1.</summary>
        protected void AddKey(string name, Type type, bool autoIncrement = false)
        {
            var column = Columns.Add(name, type);
            if (autoIncrement)
            {
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
                column.AutoIncrementStep = 1;
            }
            PrimaryKey = new[] { column };
        }

        /// <summary>Adds a row with the values in column order; an auto-increment key is skipped.</summary>
        protected TRow AddRow(params object[] values)
        {
            var row = (TRow)NewRow();
            var i = 0;
            foreach (DataColumn column in Columns)
            {
                if (!column.AutoIncrement)
                {
                    row[column] = values[i++] ?? DBNull.Value;
                }
            }
            Rows.Add(row);
            return row;
        }

        protected TRow FindByKey(object key) => (TRow)Rows.Find(key);

        protected override Type GetRowType() => typeof(TRow);

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => _newRow(builder);
    }

    /// <summary>Row of a code list: Id and Value.</summary>
    public abstract class ValueRow : TypedRow
    {
        protected ValueRow(DataRowBuilder builder) : base(builder)
        {
        }

        public int Id { get => Get<int>(); set => Set(value); }

        public string Value { get => Get<string>(); set => Set(value); }
    }

    /// <summary>Row of a code list that also has an external code.</summary>
    public abstract class CodeRow : ValueRow
    {
        protected CodeRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string ExtCode { get => Get<string>(); set => Set(value); }

        public bool IsExtCodeNull() => IsNull("ExtCode");

        public void SetExtCodeNull() => this["ExtCode"] = DBNull.Value;
    }

    /// <summary>Code list table: Id (auto-increment key), Value and, if asked, ExtCode.</summary>
    public abstract class ValueTable<TRow> : TypedTable<TRow> where TRow : ValueRow
    {
        protected ValueTable(string name, Func<DataRowBuilder, TRow> newRow, bool extCode) : base(name, newRow)
        {
            AddKey("Id", typeof(int), true);
            AddColumns(typeof(string), "Value");
            if (extCode)
            {
                AddColumns(typeof(string), "ExtCode");
            }
        }

        public DataColumn ValueColumn => Columns["Value"];

        public TRow FindById(int id) => FindByKey(id);
    }
}
