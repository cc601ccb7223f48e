/*
 * Reads a CSV text asset from Resources and turns each data row into a GameStageData, skipping the
 * header line and any row without exactly fourteen cells. Start runs the static loader on the
 * asset named initGameData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;



	/// <summary>
	/// .csvファイルを読み込む、その中身にアクセスする為のクラス。
	/// </summary>
	public class CSVTest : MonoBehaviour
	{
		void Start ()
		{
			GameStageData[] aData = LoadFromString("initGameData");

			foreach(GameStageData data in aData)
			{
			}
		}

		// Update is called once per frame
		void Update () {}

		/// <summary>
		/// A cell that fails uint, float or bool parsing throws, so one bad row stops the whole
		/// load. Floats use the invariant culture, so a value like 1.5 parses the same under every
		/// device locale.
		/// </summary>
		public static GameStageData[] LoadFromString(string filename)
		{
			// テキストファイルのロード
			TextAsset file = Resources.Load (filename) as TextAsset;
			// 全行取得
			string[] aryLine = CsvUtil.ParseLine(file.text);
			// 格納用リスト
			List<GameStageData> csvDatas = new List<GameStageData>();
			// Incremented before the length check, so the first line is skipped even when its cell
			// count is not fourteen.
			int count = 0;

			// １行ずつ取り出し、
			foreach(string strLine in aryLine)
			{
				// カンマ区切りのcsvを、１セル文字のstring配列に分割
				string[] row = CsvUtil.ParseCsvRow(strLine);
				// 一行目は行の内容説明の為、読み飛ばす
				if (count++ == 0)
					continue;

				// 配列の要素数が適正であれば
				if (row.Length == 14)
				{
					// リストに要素を格納する
					GameStageData data = new GameStageData(	uint.Parse(row[0]),
															uint.Parse(row[1]),
															float.Parse(row[2], CultureInfo.InvariantCulture),
															float.Parse(row[3], CultureInfo.InvariantCulture),
															float.Parse(row[4], CultureInfo.InvariantCulture),
															row[5],
															bool.Parse(row[6]),
															bool.Parse(row[7]),
															bool.Parse(row[8]),
															bool.Parse(row[9]),
															float.Parse(row[10], CultureInfo.InvariantCulture),
															uint.Parse(row[11]),
															float.Parse(row[12], CultureInfo.InvariantCulture),
															uint.Parse(row[13])
															);
					csvDatas.Add(data);
				}
			}

			return csvDatas.ToArray();

	    }
	}
