/*
 * Parses CSV text into a 2-D string grid of rows by fields, unwrapping quoted fields and
 * collapsing doubled quotes. Both CSVLoad overloads, one taking a TextAsset and one a string, go
 * through SplitCsvGrid. SplitCsvGrid splits the text on '\n' and parses each line with the regex
 * in SplitCsvLine.
 */
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;

public class LibCsvParser : MonoBehaviour {

    public static string[,] CSVLoad(ref TextAsset csvtext) {
        return SplitCsvGrid (csvtext.text);
    }
    
    public static string[,] CSVLoad(string csvtext) {
        return SplitCsvGrid (csvtext);
    }

    public static string[,] SplitCsvGrid(string csvText) {
        // Only '\n' splits lines, so a '\r' from CRLF text stays on the line, where the regex
        // character classes keep it out of field values.
        string[] lines = csvText.Split ("\n"[0]);
        
        int width = 0;
        for( int i = 0; i < lines.Length; i++) {
            string[] values = SplitCsvLine(lines[i]);
            width = Mathf.Max(width, values.Length);
        // The loop stops after the first line, so the width comes from the header line alone.
        break;
        }
        
        // Both dimensions are one less than counted. For "a,b,c\nd,e,f\n" there are three lines,
        // the last one empty, and three header fields, which gives a 2x2 grid holding a,b and d,e.
        // Rows with fewer fields leave null cells.
        string[,] outputGrid = new string[lines.Length - 1 , width - 1];
        for( int y = 0; y < lines.Length - 1; y++) {
            string[] values = SplitCsvLine(lines[y]);

            for( int x = 0; x < values.Length-1; x++ ) {
                outputGrid[y, x] = values[x];
                // Inside a quoted field a doubled quote stands for one quote character.
                outputGrid[y, x] = outputGrid[y, x].Replace("\"\"","\"");
            }
        }

        return outputGrid;
    }

    // mMark in the text becomes a line break.
    public static string _TextReplacement(string text, char mMark) {
        return text.Replace(mMark, '\n');
    }

    public static string[] SplitCsvLine(string line) {
        // Each match is one field plus its optional trailing comma. With ExplicitCapture the only
        // group is x, numbered 1, and it holds an empty field, a quoted field's inner text, or an
        // unquoted run.
        return ( from System.Text.RegularExpressions.Match m in Regex.Matches(line, @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",RegexOptions.ExplicitCapture) select m.Groups[1].Value ).ToArray();
    }
}
