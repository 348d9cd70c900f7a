/*
 * Strips RTF markup to plain text in one left-to-right pass. Braces save and restore a skip flag.
 * Control words emit a character for paragraph, line, tab or Unicode, or they start skipping
 * inside groups that hold no text. Escaped symbols and hex bytes are decoded. Output is appended
 * only while skipping is off.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Helper
{
    public class Converter
    {
        // Gruppen dieser Ziele enthalten keinen Text
        private static readonly HashSet<string> Ziele = new HashSet<string> { "fonttbl", "colortbl", "stylesheet", "info", "pict" };

        public string RtfToText(string rtfstring) 
        {
            var text = new StringBuilder();
            // Each open brace pushes the skip state from outside the group, and the matching close
            // brace restores it. Skipping that starts inside a group therefore ends with that
            // group. Unmatched close braces are ignored.
            var gruppen = new Stack<bool>();
            bool skip = false;
            int i = 0;
            while (i < rtfstring.Length)
            {
                char c = rtfstring[i++];
                string ausgabe = "";
                if (c == '{') gruppen.Push(skip);
                else if (c == '}') { if (gruppen.Count > 0) skip = gruppen.Pop(); }
                else if (c != '\\') { if (c != '\r' && c != '\n') ausgabe = c.ToString(); }
                else if (i < rtfstring.Length && char.IsLetter(rtfstring[i]))
                {
                    int start = i;
                    while (i < rtfstring.Length && char.IsLetter(rtfstring[i])) i++;
                    string wort = rtfstring.Substring(start, i - start);
                    start = i;
                    if (i < rtfstring.Length && rtfstring[i] == '-') i++;
                    while (i < rtfstring.Length && char.IsDigit(rtfstring[i])) i++;
                    // With no digits, TryParse fails and zahl is 0.
                    int.TryParse(rtfstring.Substring(start, i - start), out int zahl);
                    // A single space only ends the control word and is not printed.
                    if (i < rtfstring.Length && rtfstring[i] == ' ') i++;
                    if (Ziele.Contains(wort)) skip = true;
                    ausgabe = wort switch { "par" or "line" => "\n", "tab" => "\t", "u" => ((char)(zahl < 0 ? zahl + 65536 : zahl)).ToString(), _ => "" };
                    if (wort == "u") i++;
                }
                else if (i < rtfstring.Length)
                {
                    // Control symbol: \* marks the group as ignorable, \'hh turns two hex digits
                    // into one char, and an escaped backslash or brace is output literally.
                    c = rtfstring[i++];
                    if (c == '*') skip = true;
                    else if (c == '\'') { ausgabe = ((char)Convert.ToByte(rtfstring.Substring(i, 2), 16)).ToString(); i += 2; }
                    else if (c == '\\' || c == '{' || c == '}') ausgabe = c.ToString();
                }
                if (!skip) text.Append(ausgabe);
            }
            return text.ToString();
        }

    }
}
