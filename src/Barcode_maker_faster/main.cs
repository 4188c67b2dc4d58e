/*
 * Generates JAN-8 and JAN-13 barcode images for a range of numbers given on the command line and
 * writes one image per number to a "save" folder beside the executable. Main first reads layout,
 * font, format and check-digit options from setting.ini next to the program, and stops if that
 * file is missing or a value will not parse. It then takes three arguments: "JAN", a start number
 * and an end number. Each number in the range is split into decimal digits, its check digit is
 * computed or verified, and the bars, guards and digit text are drawn module by module onto a
 * Bitmap. The local function debug_write pauses for a key press after errors, but only when the
 * debug flag is on.
 */
using System;
using System.Drawing;
using System.IO;

namespace Barcode_maker_faster
{
    /// <summary>
    /// Holds only the entry point; all state lives in Main's locals and is captured by its local
    /// function debug_write.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Runs in a fixed order: the option defaults, then the settings file overrides them, then
        /// the arguments are checked, then the generation loop runs. Any error prints a message,
        /// calls debug_write and returns, so no later step runs after a failure.
        /// </summary>
        static void Main(string[] args)
        {
            // Bar pattern per digit, indexed by the digit's value 0-9; each entry is read as 7
            // bits, most significant first, where a set bit draws one black module. Used for every
            // left-half digit of JAN-8, and for JAN-13 left-half digits whose parity bit is clear.
            int[] L_code = new int[] { 0x0D, 0x19, 0x13, 0x3D, 0x23, 0x31, 0x2F, 0x3B, 0x37, 0x0B };
            // Alternative left-half pattern per digit, chosen instead of L_code for a JAN-13 left
            // digit whose bit in NumberSet13 is set; it is read bit by bit the same way as L_code.
            int[] G_code = new int[] { 0x27, 0x33, 0x1B, 0x21, 0x1D, 0x39, 0x05, 0x11, 0x09, 0x17 };
            // Right-half pattern per digit for both JAN-8 and JAN-13, read as 7 bits from 0x40
            // down to 0x01.
            int[] R_code = new int[] { 0x72, 0x66, 0x6C, 0x42, 0x5C, 0x4E, 0x50, 0x44, 0x48, 0x74 };
            // Indexed by the leading (13th) digit of a JAN-13 code. Its low six bits, read from
            // 0x20 down to 0x01, pick G_code (bit set) or L_code (bit clear) for the six left-half
            // digits in order, so the leading digit is encoded without bars of its own.
            int[] NumberSet13 = new int[] { 0x00, 0x0B, 0x0D, 0x0E, 0x13, 0x19, 0x1C, 0x15, 0x16, 0x1A };
            string path = ".\\";
            // The entry assembly's Location is the full path of the executable file; removing
            // everything from the last directory separator leaves its folder, which is the base
            // for setting.ini and the save folder.
            var ent = System.Reflection.Assembly.GetEntryAssembly();
            if (ent != null)
                path = ent.Location;
            path = path.Remove(path.LastIndexOf(Path.DirectorySeparatorChar));

            // Starts as true so that errors raised while the settings file is still being read
            // pause for a key press. The value from the file replaces it only after parsing
            // finishes.
            bool debug = true;

            // When true, a 8- or 13-digit input whose last digit differs from the computed check
            // digit makes the program ask before drawing it; when false, such codes are drawn
            // without asking.
            bool cd_check = true;
            // Compared later against exactly "JAPAN"-free literals "JPEG", "PNG" and "BMP"; any
            // other value makes the first save attempt print an error and stop the run.
            string img_format = "JPEG";
            // Width in pixels of one module (the narrowest bar unit); every x coordinate of the
            // JAN-8 image is a module index multiplied by this value.
            int jan8_pixel = 8;

            string jan8_font = "OCRB";
            int jan8_font_size = 60;
            // Heights and y positions in pixels for the JAN-8 image: full image height, bottom of
            // the guard bars, bottom of the data bars, top of all bars, and the y position of the
            // digit text.
            int jan8_col_pixel = 400;
            int jan8_guard_pixel = 350;
            int jan8_bar_pixel = 330;
            int jan8_top_pixel = 20;
            int jan8_number_col = 340;
            // Image width in modules. With the default pixel size of 8, the image is 92 × 8 = 736
            // pixels wide, and the rightmost drawn module (78) ends at pixel 79 × 8 = 632.
            int jan8_adj_mod = 92;

            // Horizontal pixel offsets added to the start of each digit half when the
            // human-readable digits are drawn under the bars.
            int jan8_left_num_row = 5;
            int jan8_right_num_row = 5;

            int jan13_pixel = 8;

            string jan13_font = "OCRB";
            int jan13_font_size = 60;
            int jan13_col_pixel = 400;
            int jan13_guard_pixel = 350;
            int jan13_bar_pixel = 330;
            int jan13_top_pixel = 20;
            int jan13_number_col = 340;
            // JAN-13 image width in modules; with 8 pixels per module the image is 116 × 8 = 928
            // pixels wide, and the last guard module (106) ends at 107 × 8 = 856.
            int jan13_adj_mod = 116;
            // Pixels subtracted from the start of the left digit half to place the leading digit
            // outside the bars: 15 × 8 − 100 = 20 with the defaults.
            int jan13_13num_row = 100;

            int jan13_left_num_row = 5;
            int jan13_right_num_row = 5;

            // Holds the DEBUG value read from the file separately, so that debug stays true, and
            // errors still pause, until the whole file has been read.
            bool debug_setting = false;


            //setting.iniの読み込み

            string settingFilePath = path + "/setting.ini";
            // A missing settings file is fatal; the program does not fall back to the defaults
            // above.
            if (File.Exists(settingFilePath))
            {
                // Lines are handled one at a time in file order; a later line with the same key
                // overwrites an earlier one, and keys not matched below are ignored.
                foreach (string text in File.ReadLines(settingFilePath))
                {
                    // Every space is removed, including those inside values, so "JAN8_FONT = OCR
                    // B" yields the font name "OCRB".
                    string cmpText = text.Replace(" ", "");
                    // Lines whose first non-space character is ';' are comments, and blank lines
                    // are skipped.
                    if (!(cmpText.StartsWith(";") || cmpText == ""))
                    {
                        // The key is the text before the first '='; the value is everything after
                        // it with every further '=' removed. For "JAN8_PIXEL=10" this gives {
                        // "JAN8_PIXEL", "10" }.
                        string[] spTXT = new string[] { cmpText.Remove(cmpText.IndexOf("=")), cmpText.Remove(0, cmpText.IndexOf("=")).Replace("=", "") };
                        if (spTXT[0] == "DEBUG")
                        {
                            // Only the exact spellings true/TRUE and false/FALSE are accepted; any
                            // other spelling, such as "True", ends the program.
                            if (spTXT[1] == "true" || spTXT[1] == "TRUE")
                            {
                                debug_setting = true;
                            }
                            else if (spTXT[1] == "false" || spTXT[1] == "FALSE")
                            {
                                debug_setting = false;
                            }
                            else
                            {
                                Console.WriteLine("setting.iniファイルの内容が不正です:DEBUG");
                                debug_write();
                                return;
                            }
                        }

                        if (spTXT[0] == "CD_CHECK")
                        {
                            if (spTXT[1] == "true" || spTXT[1] == "TRUE")
                            {
                                cd_check = true;
                            }
                            else if (spTXT[1] == "false" || spTXT[1] == "FALSE")
                            {
                                cd_check = false;
                            }
                            else
                            {
                                Console.WriteLine("setting.iniファイルの内容が不正です:CD_CHECK");
                                debug_write();
                                return;
                            }
                        }

                        // Stored without checking here; it is only compared when the first image
                        // is saved.
                        if (spTXT[0] == "FILE_FORMAT")
                        {
                            img_format = spTXT[1];
                        }

                        if (spTXT[0] == "JAN8_FONT")
                        {
                            jan8_font = spTXT[1];
                        }

                        // Because && short-circuits, TryParse runs, and overwrites the variable,
                        // only when the key matches; other lines leave jan8_font_size untouched.
                        // The same pattern is used for every numeric key below.
                        if (spTXT[0] == "JAN8_FONT_SIZE" && !int.TryParse(spTXT[1], out jan8_font_size))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_FONT_SIZE");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_PIXEL" && !int.TryParse(spTXT[1], out jan8_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_COL_PIXEL" && !int.TryParse(spTXT[1], out jan8_col_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_COL_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_GUARD_PIXEL" && !int.TryParse(spTXT[1], out jan8_guard_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_GUARD_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_BAR_PIXEL" && !int.TryParse(spTXT[1], out jan8_bar_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_BAR_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_TOP_PIXEL" && !int.TryParse(spTXT[1], out jan8_top_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_TOP_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_NUMBER_COL" && !int.TryParse(spTXT[1], out jan8_number_col))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_NUMBER_COL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_ADJ_MOD" && !int.TryParse(spTXT[1], out jan8_adj_mod))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_ADJ_MOD");
                            debug_write();
                            return;
                        }



                        if (spTXT[0] == "JAN13_FONT")
                        {
                            jan13_font = spTXT[1];
                        }

                        if (spTXT[0] == "JAN13_FONT_SIZE" && !int.TryParse(spTXT[1], out jan13_font_size))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_FONT_SIZE");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_PIXEL" && !int.TryParse(spTXT[1], out jan13_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_COL_PIXEL" && !int.TryParse(spTXT[1], out jan13_col_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_COL_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_GUARD_PIXEL" && !int.TryParse(spTXT[1], out jan13_guard_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_GUARD_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_BAR_PIXEL" && !int.TryParse(spTXT[1], out jan13_bar_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_BAR_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_TOP_PIXEL" && !int.TryParse(spTXT[1], out jan13_top_pixel))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_TOP_PIXEL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_NUMBER_COL" && !int.TryParse(spTXT[1], out jan13_number_col))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_NUMBER_COL");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_ADJ_MOD" && !int.TryParse(spTXT[1], out jan13_adj_mod))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_ADJ_MOD");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_13NUM_ROW" && !int.TryParse(spTXT[1], out jan13_13num_row))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_13NUM_ROW");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_LEFT_NUM_ROW" && !int.TryParse(spTXT[1], out jan13_left_num_row))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_LEFT_NUM_ROW");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN13_RIGHT_NUM_ROW" && !int.TryParse(spTXT[1], out jan13_right_num_row))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN13_RIGHT_NUM_ROW");
                            debug_write();
                            return;
                        }

                        // The position of these two checks after the JAN-13 keys does not matter,
                        // since every line is compared against every key.
                        if (spTXT[0] == "JAN8_LEFT_NUM_ROW" && !int.TryParse(spTXT[1], out jan8_left_num_row))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_LEFT_NUM_ROW");
                            debug_write();
                            return;
                        }
                        if (spTXT[0] == "JAN8_RIGHT_NUM_ROW" && !int.TryParse(spTXT[1], out jan8_right_num_row))
                        {
                            Console.WriteLine("setting.iniファイルの内容が不正です:JAN8_RIGHT_NUM_ROW");
                            debug_write();
                            return;
                        }

                    }
                }
            }
            else
            {
                // debug is still true here, so this error always waits for a key press.
                Console.WriteLine("setting.iniが見つかりません");
                debug_write();
                return;
            }

            // From here on, debug_write pauses only if the file set DEBUG to true.
            debug = debug_setting;

            //バーコードの生成処理

            if (args.Length != 0)
            {
                // Shared loop counter reused by all the drawing loops below.
                int i;

                // Digit buffer indexed from the right: [1] is the units digit, [2] the tens, up to
                // [14] for the 10^13 place. Index 0 is never used.
                long[] InputCodeArray = new long[15];

                // Only one argument (version query) or three arguments (a generation request) are
                // accepted; any other nonzero count is an error.
                switch (args.Length)
                {
                    case 1:
                        if (args[0] == "version" || args[0] == "VERSION")
                        {
                            // Prints the entry assembly's version number and generates nothing.
                            Console.WriteLine(ent.GetName().Version);
                        }
                        else
                        {
                            Console.WriteLine("入力された引数は正しくありません");
                        }
                        break;

                    case 3:
                        // The first argument selects the code family; only "JAN" or "jan" is
                        // recognised.
                        if (args[0] == "JAN" || args[0] == "jan")
                        {
                            long InputCode;
                            // Both bounds must parse as long; a leading zero is accepted by the
                            // parse but removed from the value.
                            if (!long.TryParse(args[1], out long start_num))
                            {
                                Console.WriteLine("入力された値が数字ではないか、long型に収まりません");
                                debug_write();
                                return;
                            }
                            if (!long.TryParse(args[2], out long end_num))
                            {
                                Console.WriteLine("入力された値が数字ではないか、long型に収まりません");
                                debug_write();
                                return;
                            }
                            // The length is counted in characters of the argument text, not digits
                            // of the parsed value, so "0123456" counts as 7.
                            int beforeInputCodeLength = args[1].Length;
                            switch (beforeInputCodeLength)
                            {
                                case 7:
                                case 8:
                                case 12:
                                case 13:

                                    // The start argument's length is only validated; the end
                                    // argument's length replaces it and decides for every code in
                                    // the range whether JAN-8 or JAN-13 is drawn and whether a
                                    // check digit is added or verified.
                                    beforeInputCodeLength = args[2].Length;
                                    switch (beforeInputCodeLength)
                                    {
                                        case 7:
                                        case 8:
                                        case 12:
                                        case 13:

                                            //ここから本文

                                            Console.WriteLine("生成しています。しばらくお待ちください。");
                                            int checkSum;

                                            // Times the whole generation loop so the total can be
                                            // reported at the end.
                                            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                                            sw.Start();


                                            // Inclusive range; if start_num is greater than
                                            // end_num the loop body never runs and only the
                                            // completion message is printed.
                                            for (long GetCode = start_num; GetCode <= end_num; GetCode++)
                                            {
                                                // For 7- and 12-digit input the number is shifted
                                                // one place left, leaving the units slot at 0 to
                                                // receive the computed check digit. For example,
                                                // 4901234 becomes 49012340.
                                                InputCode = beforeInputCodeLength == 7 || beforeInputCodeLength == 12 ? GetCode * 10 : GetCode;
                                                // Each line isolates one decimal digit by taking the
                                                // remainder below its place and dividing by the
                                                // place value; for 49012340, [8] = 4 and [1] = 0.
                                                InputCodeArray[14] = InputCode / 10000000000000;
                                                InputCodeArray[13] = InputCode % 10000000000000 / 1000000000000;
                                                InputCodeArray[12] = InputCode % 1000000000000 / 100000000000;
                                                InputCodeArray[11] = InputCode % 100000000000 / 10000000000;
                                                InputCodeArray[10] = InputCode % 10000000000 / 1000000000;
                                                InputCodeArray[9] = InputCode % 1000000000 / 100000000;
                                                InputCodeArray[8] = InputCode % 100000000 / 10000000;
                                                InputCodeArray[7] = InputCode % 10000000 / 1000000;
                                                InputCodeArray[6] = InputCode % 1000000 / 100000;
                                                InputCodeArray[5] = InputCode % 100000 / 10000;
                                                InputCodeArray[4] = InputCode % 10000 / 1000;
                                                InputCodeArray[3] = InputCode % 1000 / 100;
                                                InputCodeArray[2] = InputCode % 100 / 10;
                                                InputCodeArray[1] = InputCode % 10;

                                                //入力された数字のチェック
                                                if (InputCodeArray[14] > 0 || beforeInputCodeLength > 13)
                                                {
                                                    Console.WriteLine("数字エラー:14桁以上あります");
                                                    debug_write();
                                                    return;
                                                }

                                                //チェックデジットの計算
                                                checkSum = (int)((InputCodeArray[12] + InputCodeArray[10] + InputCodeArray[8] + InputCodeArray[6] + InputCodeArray[4] + InputCodeArray[2]) * 3);
                                                // The check digit uses positions 2 to 13: even
                                                // positions are weighted by 3 and odd positions by
                                                // 1. Position 1 is left out because it holds the
                                                // check digit itself. Higher positions are 0 for
                                                // short codes, so one formula serves both lengths.
                                                checkSum = checkSum + (int)(InputCodeArray[13] + InputCodeArray[11] + InputCodeArray[9] + InputCodeArray[7] + InputCodeArray[5] + InputCodeArray[3]);
                                                // Example for 12-digit input 490123456789: the even
                                                // positions sum to 9+1+3+5+7+9 = 34, times 3 is 102;
                                                // the odd positions give 4+0+2+4+6+8 = 24; 126 % 10
                                                // = 6 and 10 − 6 = 4, so the code becomes
                                                // 4901234567894.
                                                checkSum %= 10;
                                                checkSum = 10 - checkSum;
                                                // The second modulo turns a result of 10, when the
                                                // sum is already a multiple of 10, into a check
                                                // digit of 0.
                                                checkSum %= 10;

                                                // Seven-digit input: the computed digit fills the
                                                // slot left free by the ×10 shift. For 4901234 the
                                                // weighted sum is 30 + 13 = 43, which gives check
                                                // digit 7 and the code 49012347.
                                                if (beforeInputCodeLength == 7)
                                                {
                                                    InputCodeArray[1] = checkSum;
                                                }

                                                //チェックデジットの確認
                                                if (beforeInputCodeLength == 8)
                                                {
                                                    // Eight-digit input keeps its own last digit; only a
                                                    // mismatch with the computed value leads to the
                                                    // question below.
                                                    if (InputCodeArray[1] != checkSum)
                                                    {
                                                        if (cd_check)
                                                        {
                                                            bool CheckWhile = true;
                                                            // Repeats the question until a recognised answer
                                                            // arrives; any other input asks again. The question
                                                            // is asked again for each mismatching code in the
                                                            // range.
                                                            while (CheckWhile)
                                                            {
                                                                Console.WriteLine("入力されたバーコードはチェックデジットが一致しません\n出力しますか？(Y/N)");
                                                                string check_yn = Console.ReadLine();
                                                                // ReadLine returns null at the end of input, which
                                                                // is treated like "no"; either ends the whole
                                                                // program, not just this code.
                                                                if (check_yn == null || check_yn == "N" || check_yn == "n" || check_yn == "no" || check_yn == "NO")
                                                                {
                                                                    return;
                                                                }
                                                                // "yes" leaves the loop and the code is drawn with
                                                                // its original, non-matching last digit.
                                                                if (check_yn == "Y" || check_yn == "y" || check_yn == "yes" || check_yn == "YES")
                                                                {
                                                                    CheckWhile = false;
                                                                }
                                                            }

                                                        }
                                                    }
                                                }


                                                // JAN-8 layout in modules: 12 blank modules, a
                                                // 3-module start guard at 12–14, four 7-module left
                                                // digits at 15–42, a 5-module centre guard at 43–47,
                                                // four right digits at 48–75, and a 3-module end
                                                // guard at 76–78.
                                                if (beforeInputCodeLength == 7 || beforeInputCodeLength == 8)
                                                {
                                                    // A new bitmap and new drawing objects are created
                                                    // for every code and disposed after its image is
                                                    // saved.
                                                    Bitmap barcode = new Bitmap(jan8_adj_mod * jan8_pixel, jan8_col_pixel);

                                                    Graphics g = Graphics.FromImage(barcode);
                                                    Pen DrawPenBlack = new Pen(Color.Black, 1);
                                                    Pen DrawPenWhite = new Pen(Color.White, 1);
                                                    Font NumberFont = new Font(jan8_font, jan8_font_size);
                                                    int j_num = jan8_pixel;


                                                    //背景
                                                    for (i = 0; i <= jan8_adj_mod * jan8_pixel; i++)
                                                    {
                                                        // Fills the whole bitmap with 1-pixel white lines,
                                                        // one per column, so the image background is white.
                                                        g.DrawLine(DrawPenWhite, i, 0, i, jan8_col_pixel);
                                                    }

                                                    //ガードバーの出力
                                                    for (i = 12 * j_num + 1; i <= 13 * j_num; i++)
                                                    {
                                                        // Start guard: modules 12 and 14 are black and
                                                        // module 13 stays white. Guard lines run down to
                                                        // guard_pixel, below the data bars, so the guards
                                                        // extend lower.
                                                        g.DrawLine(DrawPenBlack, i, jan8_top_pixel, i, jan8_guard_pixel);
                                                    }
                                                    for (i = 14 * j_num + 1; i <= 15 * j_num; i++)
                                                    {
                                                        g.DrawLine(DrawPenBlack, i, jan8_top_pixel, i, jan8_guard_pixel);
                                                    }



                                                    // Module cursor: each drawing step below uses it as
                                                    // the current module and advances it; after the
                                                    // start guard it begins at 15.
                                                    int pixcel_num = 15;

                                                    //左数値
                                                    g.DrawString(InputCodeArray[8].ToString() + InputCodeArray[7].ToString() + InputCodeArray[6].ToString() + InputCodeArray[5].ToString(), NumberFont, Brushes.Black, pixcel_num * j_num + jan8_left_num_row, jan8_number_col);


                                                    //左バーの出力(4桁)
                                                    int pattern;
                                                    // Left-half digits are drawn from position 8 down to
                                                    // 5, so the most significant digit is drawn
                                                    // leftmost.
                                                    for (int before_left = 8; before_left >= 5; before_left--)
                                                    {
                                                        pattern = L_code[InputCodeArray[before_left]];
                                                        // Walks the pattern's seven bits from 0x40 to 0x01.
                                                        // The cursor advances once per bit, whether black or
                                                        // white, so every digit uses exactly seven modules.
                                                        for (int tbit = 0x40; tbit >= 0x01; tbit = tbit >> 1)
                                                        {
                                                            if ((pattern & tbit) != 0)
                                                            {
                                                                // Module m covers pixel columns m × j_num + 1
                                                                // through (m + 1) × j_num; with 8 pixels, module 15
                                                                // is columns 121–128.
                                                                for (i = pixcel_num * j_num + 1; i <= (pixcel_num + 1) * j_num; i++)
                                                                {
                                                                    g.DrawLine(DrawPenBlack, i, jan8_top_pixel, i, jan8_bar_pixel);
                                                                }
                                                            }
                                                            pixcel_num++;
                                                        }
                                                    }


                                                    //センターガード
                                                    for (i = 1; i <= 5; i++)
                                                    {
                                                        // Five modules where only the 2nd and 4th are black,
                                                        // giving white, black, white, black, white.
                                                        if (i % 2 == 0)
                                                        {
                                                            for (int i2 = pixcel_num * j_num + 1; i2 <= (pixcel_num + 1) * j_num; i2++)
                                                            {
                                                                g.DrawLine(DrawPenBlack, i2, jan8_top_pixel, i2, jan8_guard_pixel);
                                                            }
                                                        }
                                                        pixcel_num++;
                                                    }


                                                    //右数値
                                                    g.DrawString(InputCodeArray[4].ToString() + InputCodeArray[3].ToString() + InputCodeArray[2].ToString() + InputCodeArray[1].ToString(), NumberFont, Brushes.Black, pixcel_num * j_num + jan8_right_num_row, jan8_number_col);

                                                    //右バーの出力
                                                    for (int before_right = 4; before_right >= 1; before_right--)
                                                    {
                                                        // Right-half digits use R_code from position 4 down
                                                        // to 1; position 1 holds the check digit.
                                                        pattern = R_code[InputCodeArray[before_right]];
                                                        for (int tbit = 0x40; tbit >= 0x01; tbit = tbit >> 1)
                                                        {
                                                            if ((pattern & tbit) != 0)
                                                            {
                                                                for (i = pixcel_num * j_num + 1; i <= (pixcel_num + 1) * j_num; i++)
                                                                {
                                                                    g.DrawLine(DrawPenBlack, i, jan8_top_pixel, i, jan8_bar_pixel);
                                                                }
                                                            }
                                                            pixcel_num++;
                                                        }
                                                    }


                                                    //右側ガード
                                                    for (i = 1; i <= 3; i++)
                                                    {
                                                        // Three modules where the 1st and 3rd are black,
                                                        // giving black, white, black.
                                                        if (i % 2 == 1)
                                                        {
                                                            for (int i2 = pixcel_num * j_num + 1; i2 <= (pixcel_num + 1) * j_num; i2++)
                                                            {
                                                                g.DrawLine(DrawPenBlack, i2, jan8_top_pixel, i2, jan8_guard_pixel);
                                                            }
                                                        }
                                                        pixcel_num++;

                                                    }


                                                    // The folder is created on first use next to the
                                                    // executable.
                                                    if (!Directory.Exists(path + "/save"))
                                                    {
                                                        Directory.CreateDirectory(path + "/save");
                                                    }
                                                    // The file is named after the loop value, not the
                                                    // drawn digits, so 7-digit input 4901234 is saved as
                                                    // 4901234.jpg, and leading zeros are not part of the
                                                    // name.
                                                    if (img_format == "JPEG")
                                                    {
                                                        barcode.Save(path + "/save/" + GetCode.ToString() + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                                    }
                                                    else if (img_format == "PNG")
                                                    {
                                                        barcode.Save(path + "/save/" + GetCode.ToString() + ".png", System.Drawing.Imaging.ImageFormat.Png);
                                                    }
                                                    else if (img_format == "BMP")
                                                    {
                                                        barcode.Save(path + "/save/" + GetCode.ToString() + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                                                    }
                                                    else
                                                    {
                                                        // This branch is reached only after the first image
                                                        // has been drawn, so an unknown FILE_FORMAT ends the
                                                        // run before any file is written.
                                                        Console.WriteLine("指定されたフォーマットが不明です。\nこのソフトではJPEG/PNG/BMPのみ使用可能です");
                                                        debug_write();
                                                        return;
                                                    }

                                                    // Releases the GDI+ objects for this code before the
                                                    // next iteration creates new ones.
                                                    barcode.Dispose();
                                                    g.Dispose();
                                                    DrawPenBlack.Dispose();
                                                    DrawPenWhite.Dispose();
                                                    NumberFont.Dispose();


                                                }

                                                // Twelve-digit input: the computed check digit fills
                                                // the units slot, as in the 7-digit case.
                                                if (beforeInputCodeLength == 12)
                                                {
                                                    InputCodeArray[1] = checkSum;
                                                }

                                                //チェックデジットの確認
                                                if (beforeInputCodeLength == 13)
                                                {
                                                    // Thirteen-digit input is verified the same way as
                                                    // 8-digit input, with the same prompt and exit
                                                    // rules.
                                                    if (InputCodeArray[1] != checkSum)
                                                    {
                                                        if (cd_check)
                                                        {
                                                            bool CheckWhile = true;
                                                            while (CheckWhile)
                                                            {
                                                                Console.WriteLine("入力されたバーコードはチェックデジットが一致しません\n出力しますか？(Y/N)");
                                                                string check_yn = Console.ReadLine();
                                                                if (check_yn == null || check_yn == "N" || check_yn == "n" || check_yn == "no" || check_yn == "NO")
                                                                {
                                                                    return;
                                                                }
                                                                if (check_yn == "Y" || check_yn == "y" || check_yn == "yes" || check_yn == "YES")
                                                                {
                                                                    CheckWhile = false;
                                                                }
                                                            }

                                                        }
                                                    }
                                                }


                                                // JAN-13 layout in modules: the same start guard at
                                                // 12–14, six left digits at 15–56, centre guard at
                                                // 57–61, six right digits at 62–103, end guard at
                                                // 104–106.
                                                if (beforeInputCodeLength == 12 || beforeInputCodeLength == 13)
                                                {
                                                    // The bitmap size comes from the JAN13 settings; a
                                                    // 13-digit mode never reads the JAN8 values.
                                                    Bitmap barcode = new Bitmap(jan13_adj_mod * jan13_pixel, jan13_col_pixel);

                                                    Graphics g = Graphics.FromImage(barcode);
                                                    Pen DrawPenBlack = new Pen(Color.Black, 1);
                                                    Pen DrawPenWhite = new Pen(Color.White, 1);
                                                    Font NumberFont = new Font(jan13_font, jan13_font_size);
                                                    int j_num = jan13_pixel;


                                                    //背景
                                                    for (i = 0; i <= jan13_adj_mod * jan13_pixel; i++)
                                                    {
                                                        g.DrawLine(DrawPenWhite, i, 0, i, jan13_col_pixel);
                                                    }

                                                    //ガードバーの出力
                                                    for (i = 12 * j_num + 1; i <= 13 * j_num; i++)
                                                    {
                                                        g.DrawLine(DrawPenBlack, i, jan13_top_pixel, i, jan13_guard_pixel);
                                                    }
                                                    for (i = 14 * j_num + 1; i <= 15 * j_num; i++)
                                                    {
                                                        g.DrawLine(DrawPenBlack, i, jan13_top_pixel, i, jan13_guard_pixel);
                                                    }



                                                    // The leading digit [13] is written as text to the
                                                    // left of the start guard, offset by
                                                    // jan13_13num_row, and gets no bars of its own.
                                                    int pixcel_num = 15;

                                                    //左外数値
                                                    g.DrawString(InputCodeArray[13].ToString(), NumberFont, Brushes.Black, pixcel_num * j_num - jan13_13num_row, jan13_number_col);


                                                    //左数値
                                                    g.DrawString(InputCodeArray[12].ToString() + InputCodeArray[11].ToString() + InputCodeArray[10].ToString() + InputCodeArray[9].ToString() + InputCodeArray[8].ToString() + InputCodeArray[7].ToString(), NumberFont, Brushes.Black, pixcel_num * j_num + jan13_left_num_row, jan13_number_col);


                                                    //左バーの出力(6桁)
                                                    int pattern;
                                                    int parityBit;
                                                    // The mask starts at 0x20 and is shifted right once
                                                    // per left digit, so the six digits test bits 0x20,
                                                    // 0x10, 0x08, 0x04, 0x02 and 0x01 in order.
                                                    int parityMask = 0x20;
                                                    for (int before_left = 12; before_left >= 7; before_left--)
                                                    {
                                                        // The leading digit picks the row of NumberSet13; a
                                                        // leading 0 gives a row with no bits set, so all six
                                                        // left digits use L_code.
                                                        parityBit = NumberSet13[InputCodeArray[13]] & parityMask;
                                                        parityMask = parityMask >> 1;
                                                        // A clear bit selects L_code and a set bit selects
                                                        // G_code; in both cases the chosen pattern is then
                                                        // drawn bit by bit from 0x40 down.
                                                        if (parityBit == 0x00)
                                                        {

                                                            pattern = L_code[InputCodeArray[before_left]];
                                                        }
                                                        else
                                                        {
                                                            pattern = G_code[InputCodeArray[before_left]];
                                                        }
                                                        for (int tbit = 0x40; tbit >= 0x01; tbit = tbit >> 1)
                                                        {
                                                            if ((pattern & tbit) != 0)
                                                            {
                                                                for (i = pixcel_num * j_num + 1; i <= (pixcel_num + 1) * j_num; i++)
                                                                {
                                                                    g.DrawLine(DrawPenBlack, i, jan13_top_pixel, i, jan13_bar_pixel);
                                                                }
                                                            }
                                                            pixcel_num++;
                                                        }
                                                    }


                                                    //センターガード
                                                    for (i = 1; i <= 5; i++)
                                                    {
                                                        if (i % 2 == 0)
                                                        {
                                                            for (int i2 = pixcel_num * j_num + 1; i2 <= (pixcel_num + 1) * j_num; i2++)
                                                            {
                                                                g.DrawLine(DrawPenBlack, i2, jan13_top_pixel, i2, jan13_guard_pixel);
                                                            }
                                                        }
                                                        pixcel_num++;
                                                    }


                                                    //右数値
                                                    g.DrawString(InputCodeArray[6].ToString() + InputCodeArray[5].ToString() + InputCodeArray[4].ToString() + InputCodeArray[3].ToString() + InputCodeArray[2].ToString() + InputCodeArray[1].ToString(), NumberFont, Brushes.Black, pixcel_num * j_num + jan13_right_num_row, jan13_number_col);

                                                    //右バーの出力
                                                    for (int before_right = 6; before_right >= 1; before_right--)
                                                    {
                                                        // The six right digits, positions 6 down to 1,
                                                        // always use R_code.
                                                        pattern = R_code[InputCodeArray[before_right]];
                                                        for (int tbit = 0x40; tbit >= 0x01; tbit = tbit >> 1)
                                                        {
                                                            if ((pattern & tbit) != 0)
                                                            {
                                                                for (i = pixcel_num * j_num + 1; i <= (pixcel_num + 1) * j_num; i++)
                                                                {
                                                                    g.DrawLine(DrawPenBlack, i, jan13_top_pixel, i, jan13_bar_pixel);
                                                                }
                                                            }
                                                            pixcel_num++;
                                                        }
                                                    }


                                                    //右側ガード
                                                    for (i = 1; i <= 3; i++)
                                                    {
                                                        // The end guard is drawn exactly as in the JAN-8
                                                        // branch.
                                                        if (i % 2 == 1)
                                                        {
                                                            for (int i2 = pixcel_num * j_num + 1; i2 <= (pixcel_num + 1) * j_num; i2++)
                                                            {
                                                                g.DrawLine(DrawPenBlack, i2, jan13_top_pixel, i2, jan13_guard_pixel);
                                                            }
                                                        }
                                                        pixcel_num++;

                                                    }


                                                    if (!Directory.Exists(path + "/save"))
                                                    {
                                                        Directory.CreateDirectory(path + "/save");
                                                    }
                                                    // The saving rules match the JAN-8 branch: the file
                                                    // name is the loop value and only JPEG, PNG or BMP
                                                    // is accepted.
                                                    if (img_format == "JPEG")
                                                    {
                                                        barcode.Save(path + "/save/" + GetCode.ToString() + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                                                    }
                                                    else if (img_format == "PNG")
                                                    {
                                                        barcode.Save(path + "/save/" + GetCode.ToString() + ".png", System.Drawing.Imaging.ImageFormat.Png);
                                                    }
                                                    else if (img_format == "BMP")
                                                    {
                                                        barcode.Save(path + "/save/" + GetCode.ToString() + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                                                    }
                                                    else
                                                    {
                                                        Console.WriteLine("指定されたフォーマットが不明です。\nこのソフトではJPEG/PNG/BMPのみ使用可能です");
                                                        debug_write();
                                                        return;
                                                    }

                                                    // Disposed per code, as in the JAN-8 branch.
                                                    barcode.Dispose();
                                                    g.Dispose();
                                                    DrawPenBlack.Dispose();
                                                    DrawPenWhite.Dispose();
                                                    NumberFont.Dispose();


                                                }
                                            }

                                            //ストップウォッチを止める
                                            sw.Stop();

                                            //かかった時間を取得する
                                            TimeSpan ts = sw.Elapsed;
                                            // Prints only the minutes, seconds and milliseconds
                                            // components of the elapsed time.
                                            Console.WriteLine("生成完了しました。\n" + ts.Minutes.ToString() + "分" + ts.Seconds.ToString() + "秒" + ts.Milliseconds.ToString() + "ミリ秒");
                                            break;

                                        // Reached when the end argument's length is not 7, 8, 12
                                        // or 13; nothing is generated.
                                        default:
                                            Console.WriteLine("JANコードは8桁または13桁です\n7・8・12・13桁を入力して下さい");
                                            debug_write();
                                            break;
                                    }

                                    break;

                                // Reached when the start argument's length is not 7, 8, 12 or 13;
                                // the end argument is not examined.
                                default:
                                    Console.WriteLine("JANコードは8桁または13桁です\n7・8・12・13桁を入力して下さい");
                                    debug_write();
                                    break;
                            }
                        }
                        else
                        {
                            // A first argument other than JAN/jan with three arguments is
                            // rejected.
                            Console.WriteLine("入力された引数は正しくありません");
                            debug_write();                            
                        }
                        break;

                    default:
                        // Two arguments, or more than three, are rejected here.
                        Console.WriteLine("引数が異常です");
                        debug_write();

                        break;
                }
            }
            else
            {
                // With no arguments the program always waits for a key, regardless of the debug
                // setting.
                Console.WriteLine("このソフトウェアを動作させるには適切な引数が必要です");
                Console.WriteLine("Proper arguments are required for this software to work");
                Console.WriteLine("\n続行するには何かキーを押してください . . .");
                Console.ReadKey();
            }

            return;

            // Local function that reads debug at call time, so the same call pauses while the
            // settings file is being read (debug still true) but depends on the DEBUG setting
            // afterwards.
            void debug_write()
            {
                if (debug)
                {
                    Console.WriteLine("\n続行するには何かキーを押してください . . .");
                    Console.ReadKey();
                }
            }


        }
    }
}
