using System;
using System.Collections.Generic;

public static class CsvUtil {
    /// <summary>
    /// Line breaks inside quoted fields are not handled; such a field is cut into separate lines.
    /// </summary>
    public static string[] ParseLine(string lines) {
        return lines.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
    }

    /**
	 * CSV에서 한 행(row)을 읽어 엘리먼트 배열을 만들어 반환
	 * @param r 읽어낼 한 행(row)의 문자열
	 * @return 분리된 항목들의 배열
	 */
    public static string[] ParseCsvRow(string r) {

        /* 콤마(,)로 분리한다. */
        string[] entries = r.Split(',');

        /* 콤마를 이스케이핑 처리한 경우 - 분리된 문자열을 다시 합쳐준다 */
        List<string> newEntries = new List<string>();
        // dirty means a quoted field was split at a comma and its pieces are still being joined in
        // temp.
        bool dirty = false;
        string temp = string.Empty;
        foreach (string entry in entries) {
            string item = entry;
            if (dirty) {
                if (item.EndsWith("\"")) {
                    // The closing quote is trimmed, but the opening quote was already dropped when
                    // temp was started.
                    temp = temp + "," + item.Substring(0, item.Length - 1);
                    newEntries.Add(temp);
                    temp = string.Empty;
                    dirty = false;
                } else {
                    temp = temp + "," + item;
                }
            } else {

                if (item.StartsWith("\"") && item.EndsWith("\"")) {

                    // A lone quote, or a field ending in an escaped doubled quote, is treated as
                    // unfinished and keeps collecting; a bare "" is an empty value.
                    if (item.Length == 1 || (item.EndsWith("\"\"") && !item.EndsWith("\"\"\"") && item != "\"\"")) {
                        dirty = true;
                        temp = item.Substring(1);
                    } else {
                        newEntries.Add(item.Substring(1, item.Length - 2));
                    }
                } else if (item.StartsWith("\"") && !item.EndsWith("\"")) {
                    dirty = true;
                    temp = temp + item.Substring(1);
                } else {
                    newEntries.Add(item);
                }
            }
        }
        // If the row ends while still dirty, the partial field in temp is discarded.
        return newEntries.ToArray();
    }
}
