/*
 * Parses comma-separated text and answers lookups by row and column index, by row and header name,
 * or by first-column id and header name. Row 0 is the header. Rows are split only on '\r' and
 * cells on ',' with no quoting, so CRLF text leaves every row after the first starting with '\n'.
 */
using UnityEngine;

public class CSV
{
		private string[][] dataArray;
	
		public CSV (string data)
		{
				// Example: "id,name\r\n1,Bob" gives the rows "id,name" and "\n1,Bob".
				string[] _rows = data.Split (new char[]{'\r'});
				dataArray = new string[_rows.Length][];
				for (int i = 0; i < _rows.Length; i++) {
						dataArray [i] = _rows [i].Split (',');
				}
		}
	
		public int Col {
				// Column count comes from the header row; a lookup by id in a shorter row can still throw.
				get { return dataArray [0].Length; }
		}

		public int Row {
				get { return dataArray.Length; }
		}

		public string GetDataByRowAndCol (int nRow, int nCol)
		{
				// An empty table or a row index past the end gives an empty string instead of
				// throwing.
				if (Row <= 0 || nRow >= Row) {
						return string.Empty;
				}
		
				if (nCol >= dataArray [nRow].Length) {
						return string.Empty;
				}

				return dataArray [nRow] [nCol];
		}

		public string GetDataByRowAndName (int nRow, string strName)
		{
				if (Row <= 0 || nRow >= Row) {
						return string.Empty;
				}
		
				int nCol = GetColByName (strName);
				// A header name that is not found (-1), or a row too short to reach that column,
				// gives an empty string.
				if (nCol != -1 && nCol < dataArray [nRow].Length) {
						return dataArray [nRow] [nCol];
				}
				return string.Empty;
		}

		private int GetColByName (string strName)
		{
				string[] cols = dataArray [0];
				return System.Array.IndexOf<string> (cols, strName);
		}

		
	    public string GetDataByIdAndName(int nId, string strName)
	    {
	        return GetDataByIdAndName(nId.ToString(), strName);
	    }

	    /// <summary>
	    /// Scans the data rows from 1, matching the first cell against '\n' plus the id, which fits
	    /// the leading newline that the '\r' split leaves. It then finds the column by header name
	    /// across the header's width.
	    /// </summary>
	    public string GetDataByIdAndName(string nId, string strName)
	    {
	        if (dataArray.Length <= 0)
	            return string.Empty;

	        int nRows = dataArray.Length;
	        int nCols = dataArray[0].Length;

	        for (int i = 1; i < nRows; i++)
	        {
	            string id = string.Format("\n{0}", nId);
	            if (dataArray[i][0] == id)
	            {
	                for (int j = 0; j < nCols; j++)
	                {
	                    if (dataArray[0][j] == strName)
	                        return dataArray[i][j];
	                }
	            }
	        }
	        return string.Empty;
	    }
}
