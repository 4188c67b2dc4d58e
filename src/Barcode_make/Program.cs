/*
 * Generates a JAN (EAN-8 or EAN-13) barcode image from a number given on the command line. It
 * first finds the executable's folder and reads layout and behaviour options from setting.ini
 * there. It stops if that file is missing or holds a malformed boolean or integer value. The
 * number is then split into single digits, a check digit is computed or verified, and the bars are
 * drawn module by module with System.Drawing using the encoding tables. The image is saved under a
 * save subfolder in the format named by FILE_FORMAT, and once settings are read the DEBUG option
 * decides whether error exits wait for a key.
 */
using System;

internal class Program
{
	private static void Main(string[] args)
	{

		// Path///////////////////////////////////////////////////////////////////////

		string path = ".\\";

		// エントリーポイントのアセンブリを取得
		System.Reflection.Assembly? asm = System.Reflection.Assembly.GetEntryAssembly();
		if (asm != null)
		{
			path = asm.Location;
		}

		// パス部分を切り出す
		path = path.Remove(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
		//////////////////////////////////////////////////////////////////////////////

		bool S_DEBUG = true;

		// Waits for a key before an error exit when S_DEBUG is set, so the message stays readable
		// in a console window that closes when the program ends.
		void debug_write()
		{
			if (S_DEBUG == true)
			{
				Console.WriteLine("\n続行するには何かキーを押してください . . .");
				Console.ReadKey();
			}
		}

		// Index
		int[] L = { 13, 25, 19, 61, 35, 49, 47, 59, 55, 11 };
		// L, G and R each hold the 7-module pattern for the digits 0–9 as a 7-bit number whose bit
		// 64 is the leftmost module, with a set bit meaning black; for example L[0] = 13 =
		// 0001101. L and G encode left-half digits and R encodes right-half digits.
		int[] G = { 39, 51, 27, 33, 29, 57, 5, 17, 9, 23 };
		int[] R = { 114, 102, 108, 66, 92, 78, 80, 68, 72, 116 };
		// For the leading EAN-13 digit, P marks which of the six left-half digits use G instead of
		// L: bit 32 covers the first of them and bit 1 the sixth. For example P[1] = 11 = 001011
		// gives L L G L G G, while P[0] = 0 keeps all six in L.
		int[] P = { 0, 11, 13, 14, 19, 25, 28, 21, 22, 26 };

		// Settingデフォルト値

		bool CD_CHECK = true;
		// Only JPEG, PNG and BMP are recognised, and the value is checked only at save time, after
		// the image has already been drawn.
		string FILE_FORMAT = "JPEG";

		// Width in pixels of one module, the narrowest bar or space; every horizontal position
		// below is a module column multiplied by this value.
		int JAN8_PIXEL = 8;
		string JAN8_FONT = "OCRB";
		int JAN8_FONT_SIZE = 60;
		// COL_PIXEL is the image height, TOP_PIXEL the top of every bar, BAR_PIXEL the bottom of
		// data bars and GUARD_PIXEL the bottom of guard and center bars, which therefore reach
		// lower; NUMBER_COL is the y position of the printed digits.
		int JAN8_COL_PIXEL = 400;
		int JAN8_GUARD_PIXEL = 350;
		int JAN8_BAR_PIXEL = 330;
		int JAN8_TOP_PIXEL = 20;
		int JAN8_NUMBER_COL = 340;
		// Image width in modules. The drawn symbol ends at module 79 (12 blank, 3 guard, 28 left
		// digits, 5 center, 28 right digits, 3 guard), so the default of 92 leaves 13 blank
		// modules on the right.
		int JAN8_ADJ_MOD = 92;
		// Pixel offsets added to the x position where the left and right digit groups start, used
		// to place their printed numbers.
		int JAN8_LEFT_NUM_ROW = 5;
		int JAN8_RIGHT_NUM_ROW = 5;

		int JAN13_PIXEL = 8;
		string JAN13_FONT = "OCRB";
		int JAN13_FONT_SIZE = 60;
		int JAN13_COL_PIXEL = 400;
		int JAN13_GUARD_PIXEL = 350;
		int JAN13_BAR_PIXEL = 330;
		int JAN13_TOP_PIXEL = 20;
		int JAN13_NUMBER_COL = 340;
		// The EAN-13 symbol uses 42-module digit halves and ends at module 107, so 116 modules
		// leave 9 blank modules on the right.
		int JAN13_ADJ_MOD = 116;
		// Distance in pixels to the left of the start guard's end at which the leading digit is
		// printed: with the defaults, 15 × 8 − 100 = 20.
		int JAN13_13NUM_ROW = 100;
		int JAN13_LEFT_NUM_ROW = 5;
		int JAN13_RIGHT_NUM_ROW = 5;

		string setting_path = path + @"/setting.ini";

		bool isDebug = false;


		// setting.ini 読込
		if (System.IO.File.Exists(setting_path) == true)
		{
			// 読込ファイルの1行目から読込
			foreach (var fileline in System.IO.File.ReadLines(setting_path))
			{
				// All spaces are removed, so "JAN8_PIXEL = 10" and "JAN8_PIXEL=10" match alike,
				// and values such as font names lose their spaces too.
				string str = fileline.Replace(" ", "");
				// Lines starting with ';' are treated as comments and empty lines are skipped;
				// every other line is expected to contain '='.
				if (str.StartsWith(";") != true && str != "")
				{
					// The value is everything from the first '=' onward with all '=' characters
					// removed, and the key is everything before the first '='. Keys that match
					// none of the checks below are ignored, and a key repeated later overrides the
					// earlier value.
					string str_val = str.Remove(0, str.IndexOf("="));
					str_val = str_val.Replace("=", "");

					str = str.Remove(str.IndexOf("="));

					// デバッグ設定
					if (str == "DEBUG")
					{
						// Only these four spellings are accepted; anything else, such as "True",
						// ends the program.
						if (str_val == "true" || str_val == "TRUE")
						{
							isDebug = true;
						}
						else if (str_val == "false" || str_val == "FALSE")
						{
							isDebug = false;
						}
						else
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:DEBUG");
							debug_write();
							return;
						}
					}

					if (str == "CD_CHECK")
					{
						if (str_val == "true" || str_val == "TRUE")
						{
							CD_CHECK = true;
						}
						else if (str_val == "false" || str_val == "FALSE")
						{
							CD_CHECK = false;
						}
						else
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:CD_CHECK");
							debug_write();
							return;
						}
					}


					if (str == "FILE_FORMAT")
					{
						FILE_FORMAT = str_val;
					}

					//JAN8

					if (str == "JAN8_FONT")
					{
						// Taken as written; whether a font of this name exists is not checked
						// here.
						JAN8_FONT = str_val;
					}

					if (str == "JAN8_FONT_SIZE")
					{
						// A value that int.TryParse cannot read stops the program instead of
						// keeping the default; no range is checked, so zero or negative numbers
						// are accepted.
						if (!int.TryParse(str_val, out JAN8_FONT_SIZE))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_FONT_SIZE");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN8_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_COL_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN8_COL_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_COL_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_GUARD_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN8_GUARD_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_GUARD_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_BAR_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN8_BAR_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_BAR_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_TOP_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN8_TOP_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_TOP_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_NUMBER_COL")
					{
						if (!int.TryParse(str_val, out JAN8_NUMBER_COL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_NUMBER_COL");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_ADJ_MOD")
					{
						if (!int.TryParse(str_val, out JAN8_ADJ_MOD))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_ADJ_MOD");
							debug_write();
							return;
						}
					}



					//JAN13

					if (str == "JAN13_FONT")
					{
						JAN13_FONT = str_val;
					}

					if (str == "JAN13_FONT_SIZE")
					{
						if (!int.TryParse(str_val, out JAN13_FONT_SIZE))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_FONT_SIZE");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN13_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_COL_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN13_COL_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_COL_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_GUARD_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN13_GUARD_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_GUARD_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_BAR_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN13_BAR_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_BAR_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_TOP_PIXEL")
					{
						if (!int.TryParse(str_val, out JAN13_TOP_PIXEL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_TOP_PIXEL");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_NUMBER_COL")
					{
						if (!int.TryParse(str_val, out JAN13_NUMBER_COL))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_NUMBER_COL");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_ADJ_MOD")
					{
						if (!int.TryParse(str_val, out JAN13_ADJ_MOD))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_ADJ_MOD");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_13NUM_ROW")
					{
						if (!int.TryParse(str_val, out JAN13_13NUM_ROW))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_13NUM_ROW");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_LEFT_NUM_ROW")
					{
						if (!int.TryParse(str_val, out JAN13_LEFT_NUM_ROW))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_LEFT_NUM_ROW");
							debug_write();
							return;
						}
					}

					if (str == "JAN13_RIGHT_NUM_ROW")
					{
						if (!int.TryParse(str_val, out JAN13_RIGHT_NUM_ROW))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_RIGHT_NUM_ROW");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_LEFT_NUM_ROW")
					{
						if (!int.TryParse(str_val, out JAN8_LEFT_NUM_ROW))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_LEFT_NUM_ROW");
							debug_write();
							return;
						}
					}

					if (str == "JAN8_RIGHT_NUM_ROW")
					{
						if (!int.TryParse(str_val, out JAN8_RIGHT_NUM_ROW))
						{
							System.Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_RIGHT_NUM_ROW");
							debug_write();
							return;
						}
					}

				}
			}
		}
		else
		{
			//Setting.iniが見つからない場合
			System.Console.WriteLine("setting.iniが見つかりません");
			debug_write();
			return;
		}

		// From here on, error exits pause only when DEBUG=true was read.
		S_DEBUG = isDebug;

		// The argument count decides the mode: one argument asks for the version, two give the JAN
		// keyword and the number, and any other non-zero count is rejected.
		if (args.Length > 0)
		{
			long[] Codes = new long[15];//バーコードの桁
			switch (args.Length)
			{
				//引数が1つの時
				case 1:
					if (args[0] == "version" || args[0] == "VERSION")
					{
						// Prints the version number of the entry assembly.
						Console.WriteLine(asm.GetName().Version);
					}
					else
					{
						Console.WriteLine("入力された引数は正しくありません");
					}
					break;

				case 2://コードと出力先の記入があったとき

					if (args[0] == "JAN" || args[0] == "jan")
					{
						long Code;
						// Parsing into a long rejects non-numeric input and lets the digits be
						// split arithmetically below; the length test that follows uses the
						// original string, so leading zeros count toward the digit count.
						if (!(long.TryParse(args[1], out Code)))
						{
							Console.WriteLine("入力された値が数字ではないか、long型に収まりません");
							debug_write();
							return;
						}

						int n = args[1].Length;
						// Inputs of 7 and 12 digits lack a check digit, which is computed and
						// appended; inputs of 8 and 13 digits already include one.
						if (n != 7 && n != 8 && n != 12 && n != 13)
						{
							Console.WriteLine("JANコードは8桁または13桁です\n7・8・12・13桁を入力して下さい");
							debug_write();
							return;
						}
						else
						{

							if (n == 12 || n == 7)
							{
								// Shifts the number one place to the left so the missing check
								// digit occupies the lowest place as 0 until it is computed; for
								// example 1234567 becomes 12345670.
								Code *= 10;
							}

							// Codes[1] is the rightmost digit (the check digit) and Codes[13] the
							// leftmost digit of a 13-digit code; Codes[0] is unused and Codes[14]
							// collects anything above 13 digits. For an 8-digit code Codes[9] to
							// Codes[13] stay 0, so the same weights below serve both lengths.
							Codes[14] = (Code / 10000000000000) % 100000000000000;
							Codes[13] = (Code / 1000000000000) % 10;
							Codes[12] = (Code / 100000000000) % 10;
							Codes[11] = (Code / 10000000000) % 10;
							Codes[10] = (Code / 1000000000) % 10;
							Codes[9] = (Code / 100000000) % 10;
							Codes[8] = (Code / 10000000) % 10;
							Codes[7] = (Code / 1000000) % 10;
							Codes[6] = (Code / 100000) % 10;
							Codes[5] = (Code / 10000) % 10;
							Codes[4] = (Code / 1000) % 10;
							Codes[3] = (Code / 100) % 10;
							Codes[2] = (Code / 10) % 10;
							Codes[1] = Code % 10;

							if (Codes[14] > 0 || n > 13)
							{
								Console.WriteLine("数字エラー:14桁以上あります");
								debug_write();
								return;
							}

							//チェックデジット作成
							int Checker = 0;
							// Counting positions from the right with the check digit at 1, even
							// positions get weight 3 and odd ones weight 1. For 490123456789:
							// (9+1+3+5+7+9) × 3 = 102, plus 4+0+2+4+6+8 = 24, gives 126.
							Checker = (int)((Codes[12] + Codes[10] + Codes[8] + Codes[6] + Codes[4] + Codes[2]) * 3);
							Checker += (int)(Codes[13] + Codes[11] + Codes[9] + Codes[7] + Codes[5] + Codes[3]);
							Checker = Checker % 10;
							// 126 % 10 = 6 and 10 − 6 = 4, so the check digit is 4; the final % 10
							// turns a result of 10 into 0 when the sum is already a multiple of
							// ten.
							Checker = 10 - Checker;
							Checker = Checker % 10;
							if (n == 7)
							{
								Codes[1] = Checker;
							}

							//CD_CHECK
							if (n == 8)
							{
								// A mismatch is reported only when CD_CHECK is true; otherwise the
								// supplied check digit is drawn as given.
								if (Checker != Codes[1])
								{
									if (CD_CHECK == true)
									{
										bool isContinue = true;
										// Keeps asking until a recognised yes or no is typed; no,
										// or end of input (null), ends the program without writing
										// a file.
										while (isContinue == true)
										{
											Console.WriteLine("入力されたバーコードはチェックデジットが一致しません\n出力しますか？(Y/N)");
											string tmp = Console.ReadLine();
											if (tmp == null || tmp == "N" || tmp == "n" || tmp == "no" || tmp == "NO")
											{
												return;
											}
											else if (tmp == "Y" || tmp == "y" || tmp == "yes" || tmp == "YES")
											{
												isContinue = false;
											}
										}
									}
								}
							}

							// EAN-8 has no hidden leading digit: four left digits are encoded with
							// L and four right digits with R.
							if (n == 7 || n == 8)
							{
								//JAN8に関する計算

								System.Drawing.Bitmap bm = new System.Drawing.Bitmap(
									JAN8_ADJ_MOD * JAN8_PIXEL,
									JAN8_COL_PIXEL
								);

								// The bitmap is ADJ_MOD × PIXEL pixels wide (92 × 8 = 736 by
								// default) and COL_PIXEL pixels high.
								System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bm);
								System.Drawing.Pen bp = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
								System.Drawing.Pen wp = new System.Drawing.Pen(System.Drawing.Color.White, 1);

								System.Drawing.Font sf = new System.Drawing.Font(JAN8_FONT, JAN8_FONT_SIZE);

								int m = JAN8_PIXEL;

								//初期化
								for (int i = 0; i <= JAN8_ADJ_MOD * JAN8_PIXEL; i++)
								{
									// Paints the whole canvas white, one pixel column at a time,
									// before any bars are drawn, so spaces and margins end up
									// white.
									g.DrawLine(wp, i, 0, i, JAN8_COL_PIXEL);
								}

								//ガード部分
								for (int i = 12 * m + 1; i <= 13 * m; i++)
								{
									// Module column c covers pixel columns c × m + 1 to (c + 1) ×
									// m. Modules 0–11 stay blank as the left margin, then modules
									// 12 and 14 are black and 13 is white, forming the start guard
									// 101 at guard height.
									g.DrawLine(bp, i, JAN8_TOP_PIXEL, i, JAN8_GUARD_PIXEL);
								}
								for (int i = 14 * m + 1; i <= 15 * m; i++)
								{
									g.DrawLine(bp, i, JAN8_TOP_PIXEL, i, JAN8_GUARD_PIXEL);
								}

								// g_col is the next module column to draw and only advances; every
								// pattern below moves it by its full width, whether its modules
								// are black or white.
								int g_col = 15;
								// The digits are printed before their bars are drawn, using the
								// group's starting column as the x position.
								g.DrawString(Codes[8].ToString() + Codes[7].ToString() + Codes[6].ToString() + Codes[5].ToString(), sf, System.Drawing.Brushes.Black, g_col * m + JAN8_LEFT_NUM_ROW, JAN8_NUMBER_COL);

								for (int i = 8; i >= 5; i--)
								{
									int pat = L[Codes[i]];
									// Tests the 7 bits from 64 down to 1, so the leftmost module
									// comes from the highest bit; each bit is one module, black
									// when set.
									for (int j = 64; j >= 1; j = j >> 1)
									{
										if ((pat & j) != 0)
										{
											//黒
											for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
											{
												g.DrawLine(bp, k, JAN8_TOP_PIXEL, k, JAN8_BAR_PIXEL);
											}
										}

										//白

										g_col += 1;
									}
								}

								//中央バー
								for (int i = 1; i <= 5; i++)
								{
									// The center pattern 01010 spans five modules, black only on
									// the even steps, and is drawn to guard height.
									if (i % 2 == 0)
									{
										//黒
										for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
										{
											g.DrawLine(bp, k, JAN8_TOP_PIXEL, k, JAN8_GUARD_PIXEL);
										}
									}
									//白
									g_col += 1;
								}

								g.DrawString(Codes[4].ToString() + Codes[3].ToString() + Codes[2].ToString() + Codes[1].ToString(), sf, System.Drawing.Brushes.Black, g_col * m + JAN8_RIGHT_NUM_ROW, JAN8_NUMBER_COL);
								for (int i = 4; i >= 1; i--)
								{
									int pat = R[Codes[i]];
									for (int j = 64; j >= 1; j = j >> 1)
									{
										if ((pat & j) != 0)
										{
											//黒
											for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
											{
												g.DrawLine(bp, k, JAN8_TOP_PIXEL, k, JAN8_BAR_PIXEL);
											}
										}

										//白

										g_col += 1;
									}
								}

								//右ガードバー
								for (int i = 1; i <= 3; i++)
								{
									// The end guard 101 is black on steps 1 and 3.
									if (i % 2 == 1)
									{
										//黒
										for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
										{
											g.DrawLine(bp, k, JAN8_TOP_PIXEL, k, JAN8_GUARD_PIXEL);
										}
									}

									//白
									g_col += 1;
								}


								//保存
								//保存フォルダの作成
								if (System.IO.Directory.Exists(path + @"/" + "save") != true)
								{
									// The save folder is created next to the executable on first
									// use.
									System.IO.Directory.CreateDirectory(path + @"/" + "save");
								}

								if (FILE_FORMAT == "JPEG")
								{
									// The file is named after the second argument as typed, so a
									// 7- or 12-digit input gives a file name without the computed
									// check digit.
									bm.Save(path + @"/save/" + args[1] + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
								}
								else if (FILE_FORMAT == "PNG")
								{
									bm.Save(path + @"/save/" + args[1] + ".png", System.Drawing.Imaging.ImageFormat.Png);
								}
								else if (FILE_FORMAT == "BMP")
								{
									bm.Save(path + @"/save/" + args[1] + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
								}
								else
								{
									// An unknown format only prints a message: no file is written,
									// but the drawing objects are still disposed and the program
									// then ends.
									Console.WriteLine("指定されたフォーマットが不明です。\nこのソフトではJPEG/PNG/BMPのみ使用可能です");
									debug_write();
								}
								bm.Dispose();
								g.Dispose();
								bp.Dispose();
								wp.Dispose();
								sf.Dispose();
							}

							if (n == 12)
							{
								// Set only here, because the EAN-8 block above runs only for 7 or
								// 8 digits, so the two drawing blocks never both run for one
								// input.
								Codes[1] = Checker;
							}

							//CD_CHECK
							if (n == 13)
							{
								if (Checker != Codes[1])
								{
									if (CD_CHECK == true)
									{
										bool isContinue = true;
										while (isContinue == true)
										{
											Console.WriteLine("入力されたバーコードはチェックデジットが一致しません\n出力しますか？(Y/N)");
											string tmp = Console.ReadLine();
											if (tmp == null || tmp == "N" || tmp == "n" || tmp == "no" || tmp == "NO")
											{
												return;
											}
											else if (tmp == "Y" || tmp == "y" || tmp == "yes" || tmp == "YES")
											{
												isContinue = false;
											}
										}
									}
								}
							}

							// EAN-13 keeps the EAN-8 layout but puts six digits in each half. The
							// first digit gets no bars of its own and is only printed to the left
							// of the start guard.
							if(n == 12 || n == 13)
							{
								//JAN13に関する計算

								System.Drawing.Bitmap bm = new System.Drawing.Bitmap(
									JAN13_ADJ_MOD * JAN13_PIXEL,
									JAN13_COL_PIXEL
								);
								System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bm);
								System.Drawing.Pen bp = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
								System.Drawing.Pen wp = new System.Drawing.Pen(System.Drawing.Color.White, 1);


								System.Drawing.Font sf = new System.Drawing.Font(JAN13_FONT, JAN13_FONT_SIZE);
								int m = JAN13_PIXEL;

								//初期化
								for (int i = 0; i <= JAN13_ADJ_MOD * JAN13_PIXEL; i++)
								{
									g.DrawLine(wp, i, 0, i, JAN13_COL_PIXEL);
								}

								//ガード部分
								for (int i = 12 * m + 1; i <= 13 * m; i++)
								{
									g.DrawLine(bp, i, JAN13_TOP_PIXEL, i, JAN13_GUARD_PIXEL);
								}
								for (int i = 14 * m + 1; i <= 15 * m; i++)
								{
									g.DrawLine(bp, i, JAN13_TOP_PIXEL, i, JAN13_GUARD_PIXEL);
								}

								//13桁書き込み

								int g_col = 15;

								// The leading digit is printed in the left margin; its only effect
								// on the bars is the L/G choice below.
								g.DrawString(Codes[13].ToString(), sf, System.Drawing.Brushes.Black, g_col * m - JAN13_13NUM_ROW, JAN13_NUMBER_COL);
								g.DrawString(Codes[12].ToString() + Codes[11].ToString() + Codes[10].ToString() + Codes[9].ToString() + Codes[8].ToString() + Codes[7].ToString(), sf, System.Drawing.Brushes.Black, g_col * m + JAN13_LEFT_NUM_ROW, JAN13_NUMBER_COL);

								// The mask starts at bit 32 and moves one bit right per digit, so
								// the six left digits read the six bits of P[leading digit] from
								// highest to lowest.
								int parity_mask = 0b100000;

								for (int i = 12; i >= 7; i--)
								{
									// Example with leading digit 4: P[4] = 19 = 010011, so
									// Codes[12] to Codes[7] use L, G, L, L, G, G in that order.
									int parity_bit = P[Codes[13]] & parity_mask;
									parity_mask = parity_mask >> 1;
									int pat;
									if (parity_bit == 0)
									{
										pat = L[Codes[i]];
									}
									else
									{
										pat = G[Codes[i]];
									}

									for (int j = 64; j >= 1; j = j >> 1)
									{
										if ((pat & j) != 0)
										{
											//黒
											for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
											{
												g.DrawLine(bp, k, JAN13_TOP_PIXEL, k, JAN13_BAR_PIXEL);
											}

										}

										//白

										g_col += 1;
									}
								}

								//中央バー
								for (int i = 1; i <= 5; i++)
								{
									if (i % 2 == 0)
									{
										//黒

										for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
										{
											g.DrawLine(bp, k, JAN13_TOP_PIXEL, k, JAN13_GUARD_PIXEL);
										}

									}
									//白
									g_col += 1;
								}

								//6~1桁の書き込み

								g.DrawString(Codes[6].ToString() + Codes[5].ToString() + Codes[4].ToString() + Codes[3].ToString() + Codes[2].ToString() + Codes[1].ToString(), sf, System.Drawing.Brushes.Black, g_col * m + JAN13_RIGHT_NUM_ROW, JAN13_NUMBER_COL);
								for (int i = 6; i >= 1; i--)
								{
									// The right half always uses R, whatever the leading digit is.
									int pat = R[Codes[i]];
									for (int j = 64; j >= 1; j = j >> 1)
									{
										if ((pat & j) != 0)
										{
											//黒
											for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
											{
												g.DrawLine(bp, k, JAN13_TOP_PIXEL, k, JAN13_BAR_PIXEL);
											}
										}

										//白

										g_col += 1;
									}
								}

								//右ガードバー
								for (int i = 1; i <= 3; i++)
								{
									if (i % 2 == 1)
									{
										//黒
										for (int k = g_col * m + 1; k <= (g_col + 1) * m; k++)
										{
											g.DrawLine(bp, k, JAN13_TOP_PIXEL, k, JAN13_GUARD_PIXEL);
										}

									}

									//白
									g_col += 1;
								}

								//保存
								//保存フォルダの作成
								if (System.IO.Directory.Exists(path + @"/" + "save") != true)
								{
									System.IO.Directory.CreateDirectory(path + @"/" + "save");
								}

								if (FILE_FORMAT == "JPEG")
								{
									// Same file naming and format choice as for EAN-8.
									bm.Save(path + @"/save/" + args[1] + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
								}
								else if (FILE_FORMAT == "PNG")
								{
									bm.Save(path + @"/save/" + args[1] + ".png", System.Drawing.Imaging.ImageFormat.Png);
								}
								else if (FILE_FORMAT == "BMP")
								{
									bm.Save(path + @"/save/" + args[1] + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
								}
								else
								{
									Console.WriteLine("指定されたフォーマットが不明です。\nこのソフトではJPEG/PNG/BMPのみ使用可能です");
									debug_write();
								}

								bm.Dispose();
								g.Dispose();
								bp.Dispose();
								wp.Dispose();
								sf.Dispose();
							}
						}
						// Reached only after a JAN run; a wrong first argument returns below
						// instead.
						break;
					}
					else
					{
						Console.WriteLine("入力された引数は正しくありません");
						debug_write();
						return;
					}

				default:
					// Three or more arguments are rejected here.
					Console.WriteLine("引数が異常です");
					debug_write();
					return;
			}
		}
		else
		{
			// Without arguments the program always waits for a key, whatever the DEBUG setting.
			Console.WriteLine("このソフトウェアを動作させるには適切な引数が必要です");
			Console.WriteLine("Proper arguments are required for this software to work");
			Console.WriteLine("\n続行するには何かキーを押してください . . .");
			Console.ReadKey();
		}
	}
}
