/*
 * Reads a comma-separated table: the first row names the columns, and each later non-empty row
 * becomes a map from column name to its cell. A cell may be quoted ("..."), holding commas, line
 * breaks and doubled quotes.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CSVReader
{
	public static List<Dictionary<string, object>> Read(TextAsset data)
	{
		List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
		List<List<string>> rows = SplitRows(data.text);
		if (rows.Count == 0)
			return list;

		List<string> header = rows[0];
		for (int i = 1; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (row.Count == 1 && row[0].Trim().Length == 0)
				continue;

			Dictionary<string, object> entry = new Dictionary<string, object>();
			for (int j = 0; j < header.Count; j++)
			{
				entry[header[j]] = j < row.Count ? row[j] : "";
			}
			list.Add(entry);
		}
		return list;
	}

	private static List<List<string>> SplitRows(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;

		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (quoted)
			{
				if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
				{
					cell.Append('"');
					i++;
				}
				else if (c == '"')
					quoted = false;
				else
					cell.Append(c);
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',')
			{
				row.Add(cell.ToString());
				cell.Length = 0;
			}
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					i++;
				row.Add(cell.ToString());
				cell.Length = 0;
				rows.Add(row);
				row = new List<string>();
			}
			else
				cell.Append(c);
		}
		if (cell.Length > 0 || row.Count > 0)
		{
			row.Add(cell.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
