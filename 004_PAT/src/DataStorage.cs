/*
 * Keeps an in-memory list of name/value pairs and offers lookups, updates and bulk loading from a
 * grid row. Lookups compare names exactly and case-sensitively, scanning in list order, so reads
 * return the first match while UpdateField changes every entry with that name. AddField never
 * checks for an existing name; AddOrEditField is the path that keeps names unique and truncates
 * values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

class DataStorage
{
    public List<Field> GetFields
    {
        get { return Fields; }
    }
    private List<Field> Fields;
    internal int GetFieldsCount { get { return Fields.Count; } }
    public DataStorage()
    {
        Fields = new List<Field>();
    }

    public void ClearAll()
    {
        Fields.Clear();
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal bool DoesFieldExist(string fieldName)
    {
        for (int i = 0; i < Fields.Count; i++)
        {
            if (Fields[i].Name == fieldName)
                return true;
        }
        return false;
    }
    internal void UpdateField(string fieldName, string newValue)
    {
        if (fieldName != null && newValue != null)
        {
            foreach (Field field in Fields)
            {
                if (field.Name == fieldName)
                    field.Value = newValue;
            }
        }
    }
    internal void AddField(string Name, string Value)
    {
        Field field = new Field();
        field.Name = Name;
        field.Value = Value;
        Fields.Add(field);
    }
    internal void AddOrEditField(string Name, string Value, int maxLength)
    {
        // Value must not be null here, since its Length is read; a 300-character value with the
        // default limit of 254 is cut to its first 254 characters.
        if (Value.Length > maxLength)
            Value = Value.Substring(0, maxLength);
        if (DoesFieldExist(Name))
            UpdateField(Name, Value);
        else
            AddField(Name, Value);
    }
    internal void AddOrEditField(string Name, string Value)
    {
        AddOrEditField(Name, Value, 254);
    }
    internal void AddFieldsFromDgv(DataGridViewRow dgvRow)
    {
        if (dgvRow == null)
            return;
        // Each non-null cell is appended through AddField, so loading the same row twice leaves
        // duplicate names in the list.
        foreach (DataGridViewCell cell in dgvRow.Cells)
        {
            if (cell.Value != null)
                AddField(cell.OwningColumn.Name.ToString(), cell.Value.ToString());
        }
    }
    internal void AddFieldsFromDataGridViewRow(DataGridViewRow row, List<string> ColumnsList)
    {
        if (row != null)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                // jeśli mam więcej napraw niż 9 to wtedy wstaw "Pomiarowiec" w miejsce naprawy 10
                if (cell.Value != null && cell.OwningColumn.Name == "POM_Naprawa10")
                {
                    // The cell's value is stored under POM_POMIAROWIEC rather than under its own
                    // column name, so POM_Naprawa10 itself is never stored even when ColumnsList
                    // contains it.
                    if (ColumnsList.Contains("POM_POMIAROWIEC"))
                        AddOrEditField("POM_POMIAROWIEC", cell.Value.ToString());
                }
                else if (cell.Value != null && ColumnsList.Contains(cell.OwningColumn.Name.ToString()))
                    AddOrEditField(cell.OwningColumn.Name.ToString(), cell.Value.ToString());
            }
        }
    }
    internal string GetFieldValue(string fieldName)
    {
        for (int i = 0; i < Fields.Count; i++)
        {
            if (Fields[i].Name == fieldName)
                return Fields[i].Value;
        }
        // Returns null when no field has the name, which callers can tell apart from a stored
        // empty string.
        return null;
    }
    public class Field
    {
        public string Name;
        public string Value;
    }
}
