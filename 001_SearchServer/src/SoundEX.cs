/*
 * Turns words into four-character sound codes and keeps a sorted index from each code to the words
 * that share it. SoundexDigit maps letters to digit classes, the four Encode methods combine those
 * digits under different neighbour rules, and EncodeByMethod picks one by number. BuildSoundList
 * fills arrSoundList from codes already stored on the word list entries, and SaveSoundList and
 * LoadSoundList keep that index in a binary .sdl file. GetSoundForWord, ShowWordSounds and
 * SearchByPrefix only read arrSoundList, so it must be filled before they return anything.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace DalbeLia.SearchServer
{
    /// <summary>
    ///                 Short Introduction in Soundex
    ///         
    ///  The idea is to build for each word of the wordlist a sound string.
    ///  For each sound string the correspondating words are stored in a sorted list, separated by ';',
    ///  so all words with the same sound can be picked up at once.
    /// 
    ///                  Soundex Explained.
    ///  The first letter of the word is kept. 
    ///  The following rules will be used to change letters to numbers.
    ///  
    ///  B, F, P, and V 	-  Change to 1 
    ///  C, G, J, K, Q, S, X, and Z -  change to 2 
    ///  D and T - change  to 3 
    ///  L - change to 4 
    ///  M and N - change to 5 
    ///  R - change to  6 
    /// 
    ///  Ignore H, W, A, E, O, I, U
    /// 
    ///  If two or more letters with the same number are adjacent they They are coded as one number in the same position.
    ///  </summary>
    public class SoundEX
    {
        /// <summary>
        /// Maps each sound code (key) to its words joined by ';' in the order BuildSoundList met
        /// them; the keys stay sorted, which SearchByPrefix relies on to stop early.
        /// </summary>
        public SortedList arrSoundList = new SortedList();

        public SoundEX()
        {

        }
       
        /// <summary>
        /// Gives the digit class of one letter regardless of case; vowels, h, w, y and every
        /// non-letter give an empty string, so appending the result adds nothing for them.
        /// </summary>
        public string SoundexDigit( char e )
        {
            switch (char.ToLower(e))
            {
                case 'b':
                case 'f':
                case 'p':
                case 'v':
                    return "1";

                case 'c':
                case 'g':
                case 'j':
                case 'k':
                case 'q':
                case 's':
                case 'x':
                case 'z':
                    return "2";
                   
                case 'd':
                case 't':
                    return "3";
                                    
                case 'l':
                    return "4";

                case 'm':
                case 'n':
                    return "5";

                case 'r':
                    return "6";
                                                       
            }

            return string.Empty;
        }
        /// <summary>
        /// main call - return sounds on the base on typ number
        /// </summary>
        public string EncodeByMethod(string word, int typ)
        {
            // Words under four characters get an empty code.
            if (word.Length < 4)
                return "";

            for (int i = 0; i < word.Length; i++)
            {
                // Any ASCII digit, the characters between '/' and ':', anywhere in the word also
                // yields an empty code.
                if( word[i] >'/'  &   word[i] <':' )
                    return "";
            }

            string ss;

            // Method 1 and any unknown number use EncodeStandard.
            switch (typ)
            {
                case 1:
                    ss = EncodeStandard(word);
                    break;

                case 2:
                    ss = EncodeHwSkipping(word);
                    break;

                case 3:
                    ss = EncodeSimple(word);
                    break;

                case 4:
                    ss = EncodeKeepFirstCode(word);
                    break;

                default:
                    ss = EncodeStandard(word);
                    break;
            }
            return ss;
        }

        
        public string EncodeStandard(string word)
        {
            StringBuilder sb = new StringBuilder();

            if (word.Length > 0)
            {
                // The first letter is kept as a lowercase letter rather than a digit, which is why
                // SearchByPrefix lowercases its input before matching keys.
                sb.Append(char.ToLower(word[0]));
         
                // Stops once four characters are built; since an empty digit adds nothing, the
                // code has 1 to 4 characters here and exactly 4 after padding.
                for (int i = 1; (i < word.Length) && (sb.Length < 4); ++i)
                {
                    string d = SoundexDigit(word[i]);

                    // The rule depends on the previous letter: after a vowel the digit is appended
                    // even if it equals the last one. Example Robert: r, then o adds nothing, b
                    // after o gives r1, e adds nothing, r after e gives r16, t differs from 6 and
                    // gives r163.
                    switch (char.ToLower(word[i - 1]))
                    {
                        case 'a':
                        case 'e':
                        case 'i':
                        case 'o':
                        case 'u':
                            sb.Append(d);
                            break;
                        case 'f':
                        case 'g':
                        case 'h':
                        case 'v':
                        case 'w':
                        default:
                            // While only the first letter is in sb, the digit is compared with
                            // that letter's own code, so a second letter sounding like the first
                            // is dropped; later it is compared with the last digit written.
                            if (sb.Length == 1)
                            {
                                if (SoundexDigit(sb[sb.Length - 1]) != d)
                                    sb.Append(d);
                            }
                            else
                            {
                                char k;
                                k = sb[sb.Length - 1];

                                if (k.ToString() != d)
                                    sb.Append(d);
                            }
                            break;
                    }
                }
                // Pads with '0'; for Tata, t after a gives t3 and the vowels add nothing, so the
                // code is t300.
                for (int j = sb.Length; j < 4; ++j)
                    sb.Append("0");
            }

            return sb.ToString();
        }
        public string EncodeHwSkipping(string word)
        {
            StringBuilder sb = new StringBuilder();

            if (word.Length > 0)
            {
                sb.Append(char.ToLower(word[0]));

                for (int i = 1; (i < word.Length) && (sb.Length < 4); ++i)
                {
                    string d = SoundexDigit(word[i]);

                    switch (char.ToLower(word[i - 1]))
                    {
                        case 'a':
                        case 'e':
                        case 'i':
                        case 'o':
                        case 'u':
                            sb.Append(d);
                            break;

                        // A letter that follows h or w is skipped outright, neither appended nor
                        // compared. Example Ashcraft: s after a gives a2, h adds nothing, c after
                        // h is skipped, r gives a26, f after a gives a261.
                        case 'h':
                        case 'w':
                            continue;
                        
                        default:
                            if (sb.Length == 1)
                            {
                                if (SoundexDigit(sb[sb.Length - 1]) != d)
                                    sb.Append(d);
                            }
                            else
                            {
                                char k;
                                k = sb[sb.Length - 1];

                                if (k.ToString() != d)
                                    sb.Append(d);
                            }
                            break;
                    }
                }
                for (int j = sb.Length; j < 4; ++j)
                    sb.Append("0");
            }

            return sb.ToString();
        }
        public string EncodeSimple(string word)
        {
            StringBuilder sb = new StringBuilder();
            
            if (word.Length > 0)
            {    
                // Place the first letter of the word at the start of the string.
                sb.Append(char.ToLower(word[0]));

                for (int i = 1; (i < word.Length) && (sb.Length < 4); ++i)
                {
                    string d = SoundexDigit(word[i]);

                    // Compares with the previous letter's code in the word, not with the last
                    // character written, so equal neighbours collapse and a vowel between them
                    // resets the comparison. Example Pfister: f shares p's 1 and is dropped, then
                    // s, t and r give p236.
                    if (d != SoundexDigit(word[i - 1]))
                        sb.Append(d);
                }
                for (int j = sb.Length; j < 4; ++j)
                    sb.Append("0");
            }
            return sb.ToString();
        }
        public string EncodeKeepFirstCode(string word)
        {
            StringBuilder sb = new StringBuilder();

            if (word.Length > 0)
            {
                // Place the first letter of the word at the start of the string.
                sb.Append(char.ToLower(word[0]));

                for (int i = 1; (i < word.Length) && (sb.Length < 4); ++i)
                {
                    string d = SoundexDigit(word[i]);

                    // The second letter's digit is always appended, even when it equals the first
                    // letter's code, so Pfister yields p123 here instead of p236.
                    if (i == 1)
                    {
                        sb.Append(d);
                        continue;
                    }

                    if (d != SoundexDigit(word[i - 1]))
                        sb.Append(d);
                }
                for (int j = sb.Length; j < 4; ++j)
                    sb.Append("0");
            }
            return sb.ToString();
        }
        public string BuildSoundList()
        {
            string rs = "";
         
            int lk = 0;
            string s = "";
            string sound = "";
            string sf = "";
            int pos = 0;

            // Walks word list buckets 65 to 122, the ASCII range 'A' to 'z', each keyed by word
            // with an entry holding its precomputed Soundex code.
            for (int i = 65; i < 123; i++)
            {
                for (int k = 0; k < Settings.WordlistStore.arrWords[i].Count; k++)
                {
                    Wordlist.EinWort wt;
                    wt = (Wordlist.EinWort)Settings.WordlistStore.arrWords[i].GetByIndex(k);
                    
                    s = Settings.WordlistStore.arrWords[i].GetKey(k).ToString();
                    sound = wt.Soundex;

                    pos = this.arrSoundList.IndexOfKey(sound);

                    // A known code gets ';' and the word appended; a new code starts its entry
                    // with the word alone. Nothing clears arrSoundList first, so existing entries
                    // are extended.
                    if (pos > -1)
                    {
                        rs = arrSoundList.GetByIndex(pos).ToString();
                        rs = rs + ";" + s;
                        arrSoundList.SetByIndex(pos, rs);
                        continue;
                    }
                    arrSoundList.Add(sound, s);                                
                }
               lk += Settings.WordlistStore.arrWords[i].Count;
            }
                    
            sf = sf + "    Sounds for  : " + lk.ToString() + " Words created.\n";
            sf = sf + "    Sounds used : " + arrSoundList.Count.ToString() + "\n";
            
            return sf;
        }

        public string GetSoundForWord(string word)
        {
            string rs = "";

            string s = Settings.WordlistStore.Normalize(word);
            // The method number passed is ServerError.MinWordLength; the result is the ';'-joined
            // words for the code, or an empty string when the code is absent.
            string soundL = this.EncodeByMethod( s, ServerError.MinWordLength );
            
            int z = arrSoundList.IndexOfKey(soundL);
            if (z > -1)
            {
                rs = this.arrSoundList.GetByIndex(z).ToString();
            }

            return rs;
        }

        public string ShowWordSounds(string word, int typ)
        {
            string rs = "";

            // A '*' after the first character makes the word a pattern expanded by
            // WordlistStore.Lookup; a '*' at index 0 falls through to the single-word branch.
            int p = word.IndexOf("*");

            if (word.Length < 1)
            {
                ServerError.SetError(701, "");
                return "";
            }

            if (p > 0)
            {
                ArrayList a = (ArrayList)Settings.WordlistStore.Lookup(word, "");
                                
                // typ 0 gives each word's description plus an arrow line of its sound-alike words;
                // typ 1 and 2 wrap the raw ';' lists in <Words> tags with no separator between
                // words; any other typ yields an empty string.
                if ((typ == 1) || (typ == 2)) rs = "<Words>\n";
                
                for (int i = 0; i < a.Count; i++)
                {
                    string wrs = a[i].ToString();
                    
                    if (typ == 0)
                    {
                        rs += Settings.WordlistStore.DescribeWord(wrs, 98, false);
                        rs += "\n";
                        string sound = this.GetSoundForWord(wrs);
                        rs = rs + "   --->>> " + sound + "\n";
                    }

                    if ((typ == 1) || (typ == 2))
                    {
                        string sounds = this.GetSoundForWord(wrs);
                        rs += sounds;
                    }
                }
                if ((typ == 1) || (typ == 2)) rs += "</Words>\n";
            }
            else
            {
                if ((typ == 1) || (typ == 2)) rs = "<Words>\n";

                if (typ == 0)
                {
                    rs += Settings.WordlistStore.DescribeWord(word, 98, false);
                    rs += "\n";
                    // This branch reads through Settings.WordlistStore.Sound rather than this
                    // instance.
                    string sound = Settings.WordlistStore.Sound.GetSoundForWord(word);
                    rs = rs + "   --->>> " + sound + "\n";
                }

                if ((typ == 1) || (typ == 2))
                {
                    string sounds = Settings.WordlistStore.Sound.GetSoundForWord(word);
                    rs += sounds;
                }

                if ((typ == 1) || (typ == 2)) rs += "</Words>\n";

            }
            return rs;
        }
        public string SearchByPrefix(string word, int typ)
        {
            string rs = "";
           
            string s = word.ToLower();
                s = s.Trim();

            if (s.Length < 1)
            {
                rs = "Please select a char";
                return rs;
            }
            int p = s.IndexOf("*");
            string t = "";
            
            // With '*', t is the text before it and each key whose first p characters equal t is
            // listed as code then words. Example b2*: p is 2, so b200 and b230 match and a
            // following b300 ends the scan. A lone '*' gives an empty t, which every key matches.
            if (p > -1)
            {
                t = s.Substring(0, p);
                
                string x = "";
                string SoundPart = "";
                int pl;
                bool ax = false;

                for (int i = 0; i < this.arrSoundList.Count; i++)
                {
                    x = arrSoundList.GetKey(i).ToString();

                    pl = p;
                     // Keys shorter than the prefix are taken whole, so they never equal t, but
                     // Substring stays in range.
                     if (x.Length < p)      
                        pl = x.Length;

                     SoundPart = x.Substring(0, pl);
                                      
                    bool a = false;
                    if (SoundPart == t)
                    {
                            ax = true;
                            rs = rs + x + " ";
                            x = arrSoundList.GetByIndex(i).ToString();
                            rs = rs + x + "\n";
                            a = true;
                     }
                     // Once matches have begun, the first miss ends the scan, relying on sorted
                     // keys keeping matches adjacent.
                     if (a == false) if (ax == true) break;

                }

            }
            else
            {
                t = s;

                // Without '*', only an exact code lookup is done and just the words are returned,
                // without the code.
                int i = arrSoundList.IndexOfKey(s);
                if (i > -1)
                {
                    string x = arrSoundList.GetByIndex(i).ToString();
                    rs = rs + x + "\n";
                }
            }
            return rs;
        }

        public void SaveSoundList(string locLBK, string fileName)
        {
            string s2 = ".sdl";

            // The path is plain concatenation, so locLBK must end with a directory separator; an
            // existing file is deleted and written anew.
            if (File.Exists(locLBK + fileName + s2))
                File.Delete(locLBK + fileName + s2);

            Stream str = File.Create(locLBK + fileName + s2);

            BinaryWriter bw = new BinaryWriter(str, Encoding.UTF8);

            // Layout: an Int32 count, then for each entry the code and its word string as
            // length-prefixed UTF-8 strings in key order, exactly as LoadSoundList reads them
            // back; a null value is written as empty.
            bw.Write(this.arrSoundList.Count);

            for (int i = 0; i < this.arrSoundList.Count; i++)
            {   
                bw.Write(this.arrSoundList.GetKey(i).ToString() );
                string k = (string)  this.arrSoundList.GetByIndex(i);
                bw.Write(k ?? string.Empty);
            }
            
            bw.Close();
            str.Close();
            bw = null;
        }

        public void LoadSoundList(string locLBK, string fileName)
        {
            string s2 = ".sdl";

            // A missing file triggers a fresh build from the word list, which is then written out,
            // so arrSoundList ends up filled without any reading.
            if (!File.Exists( locLBK + fileName + s2 ))
            {
                this.BuildSoundList();
                this.SaveSoundList(locLBK, fileName);
                return;
            }

            Stream strf = File.OpenRead(locLBK + fileName + s2);
            BinaryReader br = new BinaryReader(strf, Encoding.UTF8);
            int j = 0;
            j = br.ReadInt32();

            for (int i = 0; i < j; i++)
            {
                string t = br.ReadString();
                string t2 = br.ReadString();

                // SortedList.Add throws on a key already present, so arrSoundList is expected to
                // be empty when loading.
                this.arrSoundList.Add(t, t2);
            }
            br.Close();
            strf.Close();
            br = null;
        }

   }
}
