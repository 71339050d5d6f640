using UnityEngine;
using System.Linq;
using System.Text.RegularExpressions;

namespace MyLib
{
	public class MyCSV : MonoBehaviour
	{
		//順番
		//EXCEL or CSVFileで編集　→　MyCSVでResources/CSVフォルダに入っているCSVを読み込んで可能な形に変換して返す　→　取り込みたい先で処理を行うという流れ	

		public static string[,] CSVLoad(ref TextAsset csvtext)
		{
			// Returns rows by columns; see SplitCsvGrid for what is dropped.
			return SplitCsvGrid(csvtext.text);
		}

		// カンマ区切りの文字列（行区切り付き）をstring[,]にして返す
		public static string[,] SplitCsvGrid(string csvText)
		{	
			// Splits on '\n' only; a trailing '\r' is excluded by the field regex. A last record
			// without a newline gets one, so it is kept.
			if (!csvText.EndsWith ("\n")) csvText += "\n";
			var lines = csvText.Split ("\n" [0]);	

			// 一番大きな行のサイズを求める
			int size = 0;				
			for (int i = 0; i < lines.Length; i++) {
				var row = SplitCsvLine (lines [i]);
				size = Mathf.Max (size, row.Length);
			}
			// The empty line after the last newline and the last column are left out, so "a,b,c\n"
			// gives a 1×2 grid; empty text makes size 0 and a negative column count.
			var outputGrid = new string[lines.Length - 1, size - 1];
			for (int y = 0; y < lines.Length - 1; y++) {
				var row = SplitCsvLine (lines [y]);
				for (int x = 0; x < row.Length - 1; x++) {
					// Rows shorter than the widest row leave their trailing cells null.
					outputGrid [y, x] = (row [x]);
					outputGrid [y, x] = outputGrid [y, x].Replace ("\"\"", "\"");
				}
			}
			return outputGrid;
		}
		// カンマ区切りの文字列をstring[]にして返す
		public static string[] SplitCsvLine (string line)
		{
			// Each match captures one field: an empty field before a comma, a quoted field with ""
			// kept doubled, or a bare field.
			return (from Match m in Regex.Matches (line,@"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)" ,RegexOptions.ExplicitCapture)
			        select m.Groups ["x"].Value).ToArray ();
		}
	}
}
