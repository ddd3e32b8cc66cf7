/*
 * Keeps an in-memory word index in 256 SortedList buckets picked by a word's first character code.
 * Each bucket maps a normalized word to an EinWort entry or, after a compressed or highlight load,
 * to that entry's offset in the .wdl file. AddTerms and RemoveTerms split text, drop duplicates
 * and call AddWord or DeleteWord, which append occurrence strings such as "12.3.4;" to the .wdc
 * file and keep only their offsets; ReadContent later reads and filters them. Lookup and the
 * Describe methods answer queries, and SaveWordlist, LoadWordlist and the merge methods move
 * buckets between files. Offset entries need the static memory-saver stream that LoadWordlist
 * opens.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace DalbeLia.SearchServer
{   
     /// <summary>
     /// Klasse für die InMemory-Wordlist
     /// </summary>
    [Serializable] 
    public class Wordlist
    {
        /// <summary>
        /// One word's entry. It is a struct stored boxed in a SortedList, so reading it gives a
        /// copy: every change must be written back with SetByIndex, as AddWord, DeleteWord and
        /// AddSynonym do, or it is lost.
        /// </summary>
        [Serializable]
        public struct EinWort
        {
            /// <summary>
            /// Offsets into the .wdc content file, one per AppendContent call for this word, held
            /// as boxed longs that ReadContent casts back to long.
            /// </summary>
            public ArrayList Diskpos;
            /// <summary>
            /// Number of recorded occurrences. AddWord adds one per call, and AddTerms calls it at
            /// most once per distinct word of a text. DeleteWord subtracts one and removes the
            /// entry when the count reaches zero.
            /// </summary>
            public int Counter;
            public bool Deleted;
            public short Blocks;
            /// <summary>
            /// Inline occurrence text. While glb_WordSwap is set, the text is read from disk
            /// through Diskpos instead. SaveWordlist nulls this before serializing, and
            /// MergeWordlists moves any inline text to the .wdc file.
            /// </summary>
            public StringBuilder Content;
            /// <summary>
            /// Code from Sound.EncodeByMethod; when it is not empty it is also a key in
            /// Sound.arrSoundList, whose value lists the words sharing it.
            /// </summary>
            public string Soundex;
            public string Alias;
            public short Worttype;
            /// <summary>
            /// Semicolon-separated related words filled by AddSynonym and added to Lookup results
            /// when synonyms are requested.
            /// </summary>
            public string Synonym;
            /// <summary>
            /// The long Diskpos argument is not stored; Diskpos starts null and callers assign a
            /// list. The strings start empty so that Length checks and Split on them work without
            /// null tests.
            /// </summary>
            public EinWort(long Diskpos, int Counter, bool Deleted, short Blocks, StringBuilder Content)
            {
                this.Diskpos = null;
                this.Counter = Counter;
                this.Deleted = Deleted;
                this.Blocks = Blocks;
                this.Content = Content;
                this.Soundex = "";
                this.Alias = "";
                this.Worttype = 0;
                this.Synonym = "";
            }
        }

        /// <summary>
        /// Bucket count: a word goes into the bucket numbered by its first character's code, and
        /// codes above 255 all share bucket 255. For example 'h' (104) goes to bucket 104, and '€'
        /// (8364) goes to bucket 255.
        /// </summary>
        private const int WordBuckets = 256;

        /// <summary>
        /// Buckets stay null until first used, and most methods create them on demand. Values are
        /// EinWort or, in compressed or highlight mode, the long offset of the serialized entry in
        /// the .wdl file.
        /// </summary>
        public SortedList[] arrWords;
        /// <summary>
        /// Stop words as keys; the value is the number LoadStoplist found after "//" on the line,
        /// or 0. IsStopword and RemoveStopwords only use the keys.
        /// </summary>
        public SortedList Stoplist = new SortedList();
        public SoundEX Sound = new SoundEX();
        /// <summary>
        /// Increased each time AddWord records another occurrence of a word already in the list.
        /// </summary>
        public long TheG10CounterForUpdate = 0;

        /// <summary>
        /// When true, occurrence text is read from the .wdc file through Diskpos; when false,
        /// EinWort.Content is used directly.
        /// </summary>
        public bool glb_WordSwap = true;
        /// <summary>
        /// Set by RemoveTerms, AddSynonym and MergeWordlists on this instance; AddTerms sets it on
        /// Settings.WordlistStore instead.
        /// </summary>
        public bool glb_WordlistHasToBeSaved = false;

        /// <summary>
        /// Read stream over the .wdc file. AppendContent closes it before writing, and ReadContent
        /// reopens it when it is null or no longer readable.
        /// </summary>
        public Stream myWordlistContentStream;
        public BinaryReader ContentReader;

        /// <summary>
        /// Number of temporary copies MergeWordlists looks for when no name list is given: "name_0"
        /// up to "name_(n-1)".
        /// </summary>
        public int glb_TheG10MergeCounter = 0;

        /// <summary>
        /// Static, so shared by all instances. It is the .wdl file LoadWordlist opens, and it stays
        /// open so that entries stored as offsets can be deserialized on demand. SaveWordlist
        /// reopens it on the new file.
        /// </summary>
        public static Stream myFileStreamMemorySaver;
        /// <summary>
        /// Formatter used with myFileStreamMemorySaver; LoadWordlist creates it, and EntryAt,
        /// GetContent, GetCounter and SaveWordlist read through it.
        /// </summary>
        public static BinaryFormatter deserializerMemorySaver;

        public Wordlist()
        {
            // Only the array is allocated; each bucket stays null until a method creates it.
            this.arrWords = new SortedList[WordBuckets];
        }
    /// <summary>
    /// Adds one occurrence of a word and returns its bucket number, or 0 when the word is skipped.
    /// Filters run in this order: empty input, length below Settings.MaxRetries, stop word (unless
    /// Settings.IsMailSent), and number (unless Settings.IsStopRequested).
    /// </summary>
    public int AddWord(string word, string contentpos)
    {
        // An empty word only makes sure bucket 0 exists and is never stored.
        if (word.Length == 0)
        {
            if (arrWords[0] == null) { arrWords[0] = new SortedList(); }
            return 0;
        }
        EinWort ew;
        // Lowercases and strips punctuation and whitespace, so "(Haus!)" is stored as "haus"; all
        // later checks use the normalized form.
        string current_word = Normalize(word);
            // Kleine Wörter nicht speichern
            if (current_word.Length < Settings.MaxRetries) { return 0; }
            // Wörter aus der Stopliste nicht speichern
            if ((!Settings.IsMailSent) && (IsStopword(current_word))) { return 0; }
        // Zahlen nicht speichern
        if ((!Settings.IsStopRequested))
        {
            double i_number = 0;
            // Any string that parses as a number with NumberStyles.Any and the current culture,
            // such as "2004" or "-3", is not indexed.
            if (double.TryParse(current_word, System.Globalization.NumberStyles.Any, null, out i_number)) { return 0; }
        }
        // A word made only of stripped characters is empty here; this guard keeps the [0] index
        // below from throwing.
        if (current_word.Length == 0) { if (arrWords[0] == null) { arrWords[0] = new SortedList(); } return 0; }

            // Bucket choice, shared with every lookup method. The character code is clamped to the
            // last bucket, so all characters above 255 land together.
            char chara = current_word[0];
            int ascii = Convert.ToInt32(chara);
            if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
            try
            {
                // A new bucket is created here, because AddWord may be the first to touch it.
                if (arrWords[ascii] == null) { arrWords[ascii] = new SortedList(); }
                // Wort nicht im Wörterbuch gefunden //
                int wordarrposition = arrWords[ascii].IndexOfKey(current_word);
                // Not yet listed: a fresh entry with Counter 1 and one content offset is created.
                if (wordarrposition < 0)
                {
                    StringBuilder part1 = new StringBuilder();
                    part1.Append(contentpos);
                    ew = new EinWort(0, 1, false, 1, part1);
                    ew.Blocks = 1;
                    ew.Counter = 1;
                    ew.Deleted = false;
                        // Soundex code of the normalized word, computed with
                        // ServerError.MinWordLength as the second argument.
                        ew.Soundex = Sound.EncodeByMethod(current_word, ServerError.MinWordLength);
                    ew.Alias = "";
                    ew.Worttype = 0;
                    // The occurrence text goes to the .wdc file, not into memory, so the in-memory
                    // Content starts empty.
                    ew.Content = new StringBuilder();
                        // With Settings.IsPreloadEnabled and a non-empty code, the word joins the
                        // soundex list. If the code already exists, ";word" is appended to that
                        // code's value, so two words with the same code give "first;second".
                        if ((Settings.IsPreloadEnabled) && (ew.Soundex.Length>0))
                    {
                            Settings.IsSoundlistDirty = true;
                        int soundpos = Sound.arrSoundList.IndexOfKey(ew.Soundex);
                        if (soundpos > -1)
                        {
                            string b = Sound.arrSoundList.GetByIndex(soundpos).ToString();
                            b = b + ";" + current_word;
                            Sound.arrSoundList.SetByIndex(soundpos, b);
                        }
                        else
                        {
                            Sound.arrSoundList.Add(ew.Soundex, current_word);
                        }
                    }
                    // Writes contentpos to the end of the .wdc file and keeps the returned byte
                    // offset as this word's first Diskpos.
                    long part2 = AppendContent(contentpos);
                    ew.Diskpos = new ArrayList();
                    ew.Diskpos.Add(part2);
                    arrWords[ascii].Add(current_word, ew);
                }
                else
                {//Wort gefunden//
                    // EntryAt also accepts an offset-valued entry and deserializes it from the
                    // memory-saver file.
                    ew = EntryAt(arrWords[ascii], wordarrposition);
                    // Each repeat occurrence gets its own record in the .wdc file; the offsets
                    // grow in the order the occurrences were added.
                    long part2 = AppendContent(contentpos);
                    ew.Diskpos.Add(part2);
                    ew.Counter = ew.Counter + 1;
                    // Writes the modified struct copy back; without this the new offset and
                    // counter would be lost.
                    arrWords[ascii].SetByIndex(wordarrposition, ew);
                    TheG10CounterForUpdate++;
                }//---Wordfound---//
            }
            catch (Exception ex)
            {
                Console.WriteLine("Wordadd-Fehler. Caught an exception:\n{0}\n{1}\n{2}", ex.Message, word, ascii);
                ServerUtilities.AppendToLog("Error.log", "Wordadd-Fehler. Caught an exception:\n" + ex.Message + "\n" + word + "\n" + ascii);
            }
        return ascii;
    }
        /// <summary>
        /// Removes one occurrence: it strips contentpos from inline Content when there is any,
        /// lowers Counter, and drops the entry when Counter reaches 0. Unlike AddWord it applies no
        /// length, stop word or number filter, and a word not in the list is left alone. Returns
        /// the bucket number.
        /// </summary>
        private int DeleteWord(string word, string contentpos)
        {
            EinWort ew;
        string current_word = Normalize(word);
            // An empty normalized word returns 0 before the character index below could throw.
            if (current_word.Length == 0) { if (arrWords[0] == null) { arrWords[0] = new SortedList(); } return 0; }

            char chara = current_word[0];
            int ascii = Convert.ToInt32(chara);
            if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
            try
            {
            if (arrWords[ascii] == null) { arrWords[ascii] = new SortedList(); }
            int wordarrposition = arrWords[ascii].IndexOfKey(current_word);
            if (wordarrposition > -1)
            {//Wort gefunden//
                ew = EntryAt(arrWords[ascii], wordarrposition);
                        // Content is null for entries read without content, so the replace is
                        // skipped for them.
                        if (ew.Content != null) { ew.Content.Replace(contentpos, ""); }
                ew.Counter = ew.Counter - 1;
                arrWords[ascii].SetByIndex(wordarrposition, ew);
                // The updated copy is written back first and then removed once the last occurrence
                // is gone; a word deleted more times than it was added is removed at the first
                // zero.
                if (ew.Counter == 0)
                {
                    arrWords[ascii].RemoveAt(wordarrposition);
                }
            }
            }
            catch (Exception ex)
            {
                Console.WriteLine("WordDelete-Fehler. Caught an exception:\n{0}\n{1}\n{2}", ex.Message, word, ascii);
                ServerUtilities.AppendToLog("Error.log", "WordDelete-Error. Caught an exception:\n" + ex.Message + "\n" + word + "\n" + ascii);
            } 
            return ascii;
        }
        public string[] SplitTerms(string t)
        {
            string[] bits, parts;
            ArrayList ausgabe = new ArrayList();
        // .com für Domains
            bits = t.Split(Settings.WordSeparators);
            for (int x = 0; x < bits.Length; x++)
            {
                int i = bits[x].IndexOf(".");
                if (i > -1)
                {
                    int j = bits[x].IndexOf("@");
                    if (j < 0)
                    {
                        // Only the first dot is used to cut the head; the rest is split again on
                        // every dot.
                        parts = bits[x].Substring(i + 1).Split('.');
                        bits[x] = bits[x].Substring(0, i);
                        ausgabe.Add(bits[x]);
                        for (int k = 0; k < parts.Length; k++)
                        {
                            ausgabe.Add(parts[k]);
                        }
                    }
                    else
                    {
                        ausgabe.Add(bits[x]);
                        parts = bits[x].Split('@');
                        ausgabe.Add(parts[0]);
                        ausgabe.Add(parts[1]);
                    }
                }
                else
                {
                    ausgabe.Add(bits[x]);
                }
            }
            // Copies the ArrayList into a typed array in the same order.
            string[] returnvalue = new string[ausgabe.Count];
            for (int x = 0; x < ausgabe.Count; x++)
            {
                returnvalue[x] = (string)ausgabe[x];
            }
            return returnvalue;
        }
        /// <summary>
        /// Indexes every distinct lowercase word of a text under one content key. Deduplication
        /// means "Haus haus" adds one occurrence, not two. Returns the bucket number from the last
        /// AddWord call.
        /// </summary>
        public int AddTerms(string t, string contentpos)
    {
        int pos = 0;
        //Alle Worte auf einmal im Inhalt
            string[] bits = SplitTerms(t);
                ArrayList temparr = new ArrayList();
                for (int b=0; b < bits.Length; b++)
                {
                    // Linear search in the ArrayList keeps the first-seen order of distinct words.
                    if (temparr.IndexOf(bits[b].ToLower()) < 0) { temparr.Add(bits[b].ToLower()); }
                }
                for (int x = 0; x < temparr.Count; x++)
                {
                    pos = AddWord((string)temparr[x], contentpos);
                }
        // These flags are on the global Settings.WordlistStore instance, not necessarily this one,
        // and they tell the caller that a save and a cache refresh are due.
        Settings.WordlistStore.glb_WordlistHasToBeSaved = true;
        Settings.IsCacheDirty = true;
        return pos;
    }
        /// <summary>
        /// Reverses AddTerms for one content key: the same splitting and deduplication, with empty
        /// pieces skipped before DeleteWord. Returns the bucket number of the last word removed.
        /// </summary>
        public int RemoveTerms(string t, string contentpos)
        {
            int pos = 0;
            string[] bits = SplitTerms(t);
            ArrayList temparr = new ArrayList();
            for (int b = 0; b < bits.Length; b++)
            {
                if (temparr.IndexOf(bits[b].ToLower()) < 0) { temparr.Add(bits[b].ToLower()); }
            }
            for (int x = 0; x < temparr.Count; x++)
            {
                if (((string)temparr[x]).Length > 0) { pos = DeleteWord((string)temparr[x], contentpos); }
            }
            glb_WordlistHasToBeSaved = true;
            Settings.IsCacheDirty = true;
            return pos;
        }
        /// <summary>
        /// Zähler aus den eben von der Platte geöffneten Neuronen auslesen,
        /// damit in der Wordlist die Zähler richtig gesetzt sind.
        /// </summary>
        /// <param name="a_net"></param>
        /// <param name="docpos"></param>
        public void AddFeatureWords(Neuronen a_net, int docpos)
        {
            // Each non-relation feature's text is indexed under the key
            // "docpos.mainstruct.StrNummer;", so docpos 12, mainstruct 3 and StrNummer 4 give
            // "12.3.4;". ReadContent reads the first field and DescribeGroups the second and
            // third.
            for (int x = 0; x < a_net.merkmale.Count; x++)
            {
                Neuronen.EinMerkmal tempmer = (Neuronen.EinMerkmal)a_net.merkmale[x];
                if (!tempmer.IsRelation)
                {
                    string tmp = tempmer.Inhalt;
                            AddTerms(tmp, docpos + "." + a_net.mainstruct.ToString() + "." + tempmer.StrNummer + ";");
                }
            }
        }
        public void RemoveFeatureWords(Neuronen a_net, int docpos)
        {
            // Builds the same key as AddFeatureWords, so it must see the same docpos, mainstruct
            // and feature numbers to find the occurrences to remove.
            for (int x = 0; x < a_net.merkmale.Count; x++)
            {
                Neuronen.EinMerkmal tempmer = (Neuronen.EinMerkmal)a_net.merkmale[x];
                if (!tempmer.IsRelation)
                {
                    string tmp = tempmer.Inhalt;
                            RemoveTerms(tmp, docpos + "." + a_net.mainstruct.ToString() + "." + tempmer.StrNummer + ";");
                }
            }
        }
        /// <summary>
        /// Normalisiert das übergebene Wort für die Word-Liste.
        /// </summary>
        /// <param name="word">Das zu normalisierende Wort</param>
        /// <returns>Das normalisierte Wort</returns>
        public string Normalize(string word)
        {
            // Lowercases first, then removes each listed character everywhere in the word. Dots,
            // hyphens, '@' and '*' stay, so "Web-Site." becomes "web-site.".
            StringBuilder cword = new StringBuilder();
            cword.Append(word.ToLower());
        cword.Replace("'", "");
        cword.Replace("\"", "");
        cword.Replace(",", "");
        cword.Replace(";", "");
        cword.Replace("?", "");
        cword.Replace("!", "");
        cword.Replace(" ", ""); 
        cword.Replace("(", "");
        cword.Replace(")", "");
        cword.Replace("[", "");
        cword.Replace("]", "");
        cword.Replace("{", "");
        cword.Replace("}", "");
        cword.Replace("«", "");
        cword.Replace("»", "");
        cword.Replace("\n", "");
        cword.Replace("\t", "");
        // Character 13 is the carriage return, removed in addition to the line feed and tab above.
        int ci_chr13 = 13;
        char cchar = (char) ci_chr13; 
        cword.Replace(cchar.ToString(), "");

        return cword.ToString();
    }
        private int FindWord(string word)
        {
            // Only lowercases, without Normalize. The word must be non-empty and its bucket must
            // exist, or the indexing below throws. Returns the position in the bucket, or a
            // negative value when the word is missing.
            string lower_word = word.ToLower();
            char chara = lower_word[0];
            int ascii = Convert.ToInt32(chara);
            if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
            int wordarrposition = arrWords[ascii].IndexOfKey(lower_word);
            return wordarrposition;
        }
    public EinWort GetEntry(string word)
    {
        // Same bucket choice as FindWord, so the same preconditions hold: a non-empty word and an
        // existing bucket.
        string lower_word = word.ToLower();
        char chara = lower_word[0];
        int ascii = Convert.ToInt32(chara);
        if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
        int wordarrposition = arrWords[ascii].IndexOfKey(lower_word);
        EinWort returnobj;
            StringBuilder part1 = new StringBuilder();
            // A missing word gets an empty entry with Counter 0 and empty Synonym and Soundex,
            // rather than an error.
            if (wordarrposition == -1)
            {// Fehler //
                returnobj = new EinWort(0, 0, false, 0, part1);
            }


            else if (!glb_WordSwap)
            {
                // The stored value is cast directly, so this works only when the bucket holds an
                // EinWort, not an offset.
                returnobj = (EinWort)arrWords[ascii].GetByIndex(wordarrposition);
            }
                
            else
            {
                returnobj = (EinWort)arrWords[ascii].GetByIndex(wordarrposition);
                // The new Content is set on the unboxed copy only; the entry in the bucket keeps
                // its own Content, so disk content is read again on each call.
                returnobj.Content = new StringBuilder();
                returnobj.Content.Append(ReadContent(returnobj.Diskpos));
            }
        return returnobj;
    }
        // A word's entry; a list loaded with compression holds the entry's position in the memory saver file instead.
        private static EinWort EntryAt(SortedList bucket, int index)
        {
            // For an offset-valued entry the cast throws, and the fallback seeks the memory-saver
            // file and deserializes the entry. The result is not stored back, unlike GetContent
            // and GetCounter, which cache it in the bucket.
            try { return (EinWort)bucket.GetByIndex(index); }
            catch
            {
                myFileStreamMemorySaver.Position = (long)bucket.GetByIndex(index);
                return (EinWort)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
            }
        }

        public string GetContent(string word)
        {
            EinWort tempewort;
            string writeback;
            // Returns the occurrence text of one word: inline Content when glb_WordSwap is false,
            // otherwise the filtered .wdc records. A missing word returns "". The bucket comes
            // from the untrimmed first character, while the key is trimmed.
            string lower_word = word.ToLower();
            char chara = lower_word[0];
            int ascii = Convert.ToInt32(chara);
            if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
            int wordarrposition = arrWords[ascii].IndexOfKey(lower_word.Trim());
            if (wordarrposition > -1)
            {
                // An offset-valued entry is deserialized from the memory-saver file and written
                // back into the bucket, so later calls find the EinWort directly.
                try { tempewort = (EinWort)arrWords[ascii].GetByIndex(wordarrposition); }
                catch
                {
                    long filepos = (long)arrWords[ascii].GetByIndex(wordarrposition);
                    myFileStreamMemorySaver.Position = filepos;
                    tempewort = (EinWort)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
                    arrWords[ascii].SetByIndex(wordarrposition, tempewort);
                }
                if (!glb_WordSwap){writeback = tempewort.Content.ToString();}
                else
                {
                    // ReadContent also drops records whose father entry is hidden, so the result
                    // can hold fewer records than Diskpos has offsets.
                    writeback = ReadContent(tempewort.Diskpos);
                }
            }
            else
            {
                writeback = "";
            }

            return writeback;
        }
        /// <summary>
        /// Wortwortsuche
        /// </summary>
        /// <param name="srchstring">Suchfeld</param>
        /// <param name="hitPrefix">Prefix vor dem Wildcard. (beinhaltet schon den ersten Teil, wenn das Wildcard nicht am Anfang ist.)</param>
        /// <returns></returns>
        public bool MatchWildcard(string srchstring, string hitPrefix)
        {
            // Both sides turn ß into ss, so "straße" and "strasse" compare equal.
            srchstring = srchstring.Replace("ß", "ss");
            hitPrefix = hitPrefix.Replace("ß", "ss");

            int SrchstringLength = srchstring.Length;
            // Number of '*' characters, found from the length difference: "ha*s*" has 2.
            int AmountOfWildCards = SrchstringLength - srchstring.Replace("*", "").Length;
            //
            string[] srchsubstring = srchstring.Split('*');
            // The text before the first '*' must begin the candidate word.
            if (hitPrefix.StartsWith(srchsubstring[0]) == false) { return false; }
            // A single trailing '*' is a prefix test. "hau*" against "haus" compares "hau" with
            // "hau" and matches; against "ha" it compares "ha" with "hau" and fails. A lone "*"
            // compares two empty strings and matches every word.
            if (srchstring.EndsWith("*") && AmountOfWildCards == 1)
            {
                int untilFinalWildcard = srchstring.LastIndexOf("*");
                int countChars = untilFinalWildcard;
                if (hitPrefix.Length < untilFinalWildcard) { countChars = hitPrefix.Length; }
                hitPrefix = hitPrefix.Substring(0, countChars);
                    srchstring = srchstring.Substring(0, untilFinalWildcard);
                    if (hitPrefix == srchstring) {return true;}
                else {return false;}
            }
            //
            if (srchstring.EndsWith("*") == false)
            {// Ende nur erlauben, wenn vorher Wildcard
                if (hitPrefix.EndsWith(srchsubstring[srchsubstring.Length - 1]) == false) { return false; }
            }
            //
            int index_search = 0;
            int index_prefix;
            // All pieces must occur in order without overlapping. For "h*s" against "haus", "h" is
            // found at 0 and "s" is then searched from 1 and found at 3, so it matches.
            for (int x = 0; x < srchsubstring.Length; x++)
            {
                index_prefix = hitPrefix.IndexOf(srchsubstring[x], index_search);
                if (index_prefix < 0) { return false; }
                index_search = index_prefix + srchsubstring[x].Length;
            }
            return true;
        }
        /// <summary>
        /// Sucht nach Wörtern und gibt die Wörter selber zurück, kein Content.
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public ArrayList Lookup(string word, string contenttyp)
        {
            // Returns the matching words themselves, not their content. Synonyms are added when
            // contenttyp is "=%" or Settings.IsBackupDue is set. The term is lowercased and
            // trimmed, and an empty term returns an empty list.
            string lower_word = word.ToLower();
            lower_word = lower_word.Trim();
            ArrayList returner = new ArrayList();
            if (lower_word.Length < 1) { return returner; }
            char chara = lower_word[0];
            int ascii = Convert.ToInt32(chara);
            if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
            if (arrWords[ascii] == null) { arrWords[ascii] = new SortedList(); }
            int wild = lower_word.IndexOf("*");
            // A '*' inside a term wrapped in single quotes is not treated as a wildcard; the
            // quoted branch below handles that term.
            if (wild > -1 && lower_word.Substring(0, 1) != "'" && lower_word.Substring(lower_word.Length - 1, 1) != "'")
                {
                    string hitPrefix = "";
                    // Only the bucket of the pattern's first character is scanned, so the pattern
                    // "hau*" walks bucket 104; a pattern starting with '*' walks the bucket of '*'
                    // itself.
                    for (int x = 0; x < arrWords[ascii].Count; x++)
                    {
                    hitPrefix = arrWords[ascii].GetKey(x).ToString();
                    bool matches = MatchWildcard(lower_word, hitPrefix);
                    if (matches)
                    {
                        returner.Add(hitPrefix);
                        if (contenttyp == "=%" || Settings.IsBackupDue)
                        {
                            // EntryAt is used here because the bucket may hold offsets instead of
                            // entries.
                            EinWort tempew = EntryAt(arrWords[ascii], x);
                            string tempree = tempew.Synonym;
                            string[] synonyms = tempree.Split(new char[] { ';' });
                            for (int r = 0; r < synonyms.Length; r++)
                                {
                                    if (synonyms[r].Length > 0) { returner.Add(synonyms[r]); }
                                }
                        }
                    }
                    }
            }
        else
        { //keine Wildcards
            // Double spaces become single spaces before quote handling.
            lower_word = lower_word.Replace("  ", " ");
            if (lower_word.Substring(0, 1) == "'" && lower_word.Substring(lower_word.Length - 1, 1) == "'")
                {
                    // A quoted term loses its quotes and an optional pair of '$' marks, and is
                    // then split on Settings.HyphenSeparators. Only the first piece is looked up,
                    // recursively with "=", so "'$neues haus$'" searches "neues" when a space is a
                    // separator.
                    lower_word = lower_word.Substring(1, lower_word.Length - 2);
                    // Satzsuche?
                    if (lower_word.Substring(0, 1) == "$" && lower_word.Substring(lower_word.Length - 1, 1) == "$")
                    {
                        lower_word = lower_word.Substring(1, lower_word.Length - 2);
                    }
                    string[] arrWord = lower_word.Split(Settings.HyphenSeparators);
                    for (int i = 0; i < 1; i++)
                    {
                        ArrayList aretpos = Lookup(arrWord[i], "=");
                        for (int x = 0; x < aretpos.Count; x++)
                        {
                            string hitPrefix = (string)aretpos[x];
                            returner.Add(hitPrefix);
                        }
                    }
                }
                else
                {
                // Exact match: at most one word, plus its synonyms when requested.
                int position = arrWords[ascii].IndexOfKey(lower_word);
                if (position > -1)
                {
                    string hitPrefix = arrWords[ascii].GetKey(position).ToString();                
                    returner.Add(hitPrefix);
                }
                // Synonyme auflösen 2004-12-23
                if ((contenttyp == "=%" || Settings.IsBackupDue) && position > -1)
                {
                    EinWort tempew = EntryAt(arrWords[ascii], position);
                    string tempree = tempew.Synonym;
                    string[] synonyms = tempree.Split(new char[] { ';' });
                    for (int i = 0; i < synonyms.Length; i++)
                    {
                        if (synonyms[i].Length > 0)
                        {
                            returner.Add(synonyms[i]);
                        }
                    }
                }
                }
            }
            return returner;
        }
        public int GetTotalCount() {
            // Sums the entries of all created buckets; null buckets count as zero.
            int i = 0;
            for (int x = 0; x < WordBuckets; x++)
            {
                if (arrWords[x] != null)
                    i += arrWords[x].Count;
            }
            return i;
        }

        public void RemoveStopwords()
        {
            // Removes every stop word from the buckets by exact key. Keys are used as loaded,
            // without Normalize, and must be non-empty, which LoadStoplist ensures.
            string instr = "";
            for (int q = 0; q < Stoplist.Count; q++)
            {
                instr = (string)Stoplist.GetKey(q);
                char chara = instr[0];
                int ascii = Convert.ToInt32(chara);
                if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
                if (arrWords[ascii] != null)
                {
                    int position = arrWords[ascii].IndexOfKey(instr);
                    if (position > -1)
                    {
                        arrWords[ascii].RemoveAt(position);
                    }
                }           
            }       
        }
        public void WriteStoplist(string path, string filename, double percent)
        {
            // Histogram that maps a counter value to how many words have that counter. For
            // example, two words seen 50 times give the entry 50 -> 2.
            SortedList temp1 = new SortedList();
            int Amount = 0;
            for (int ascii = 0; ascii < WordBuckets; ascii++)
            {
                if (arrWords[ascii] != null)
                {
                    for (int x = 0; x < arrWords[ascii].Count; x++)
                    {
                        string instr = arrWords[ascii].GetKey(x).ToString();
                        Amount++;
                        // GetCounter normalizes again; the keys are already normalized, so this
                        // finds the same entry and also caches offset entries.
                        int count = GetCounter(instr);
                        int position = temp1.IndexOfKey(count);
                        if (position < 0)
                        {
                            temp1.Add(count, 1);
                        }
                        else
                        {
                            int help = Int32.Parse(temp1.GetByIndex(position).ToString());
                            help++;
                            temp1.SetByIndex(position, help);
                        }
                    }
                }            
            }
            string filenameext =  ".sls";
            
            // Allowed number of words for the given share. For example, 100 words at 5 percent
            // allow 5.
            double Percreadyvalue = Amount * percent / 100;
            int searchposition = 0;
            // Walks counters from highest to lowest, subtracting how many words have each counter,
            // until the allowance goes negative; the counter reached becomes the threshold. With
            // 50->2, 40->2 and 30->3 and an allowance of 5, the allowance goes 3, 1, -2, so the
            // threshold is 30 and seven words qualify. With only one distinct counter the loop
            // does not run, the threshold stays 0 and every word is written.
            for (int y = temp1.Count - 1; y > 0; y--)
            {
                searchposition = Int32.Parse(temp1.GetKey(y).ToString());
                Percreadyvalue = Percreadyvalue - Int32.Parse(temp1.GetByIndex(y).ToString());
                if (Percreadyvalue < 0) { break; }
            }
            StreamWriter SW = null;
            // Writes to path+filename+".sls", replacing any existing file.
            SW = new StreamWriter(path + filename + filenameext, false);
            SW.WriteLine("// StopList created by Programm");
            SW.WriteLine("//");
            for (int ascii = 0; ascii < WordBuckets; ascii++)
            {
                if (arrWords[ascii] != null)
                {
                    for (int x = 0; x < arrWords[ascii].Count; x++)
                    {
                        string instr = arrWords[ascii].GetKey(x).ToString();
                        int count = GetCounter(instr);
                        // The text after "//" is the counter, which LoadStoplist reads back as the
                        // value.
                        if (count >= searchposition) { SW.WriteLine(instr + " //" + count); }
                    }
                }            
            }
            for (int i = 0; i < Stoplist.Count; i++)
            {
                string stpword = (string)Stoplist.GetKey(i);
                int currcount = -1;
                // Existing stop words are kept and written with the counter -1.
                SW.WriteLine(stpword + " //" + currcount);
            }
            SW.Close();
        }
        /// <summary>
        /// Ermittelt den Zähler zu einem Wort.
        /// </summary>
        /// <param name="word">Das Wort, das im Wörterbuch zu suchen ist.</param>
        /// <returns>Den Zähler zu dem jeweiligen Wort.</returns>
        public int GetCounter(string word)
        {
            // Normalizes before bucketing, unlike FindWord. An empty result makes the [0] index
            // throw. A missing word returns 0.
            string current_word = Normalize(word);
            char cchar = current_word[0];
            int ascii = Convert.ToInt32(cchar);
            if (ascii > (WordBuckets - 1)) { ascii = (WordBuckets - 1); }
            if (arrWords[ascii] == null) { arrWords[ascii] = new SortedList(); }
            int wordarrposition = arrWords[ascii].IndexOfKey(current_word);
            if (wordarrposition < 0) { return 0; }
            EinWort tewort;
            // Offset-valued entries are deserialized from the memory-saver file and cached in the
            // bucket, as GetContent does.
            try { tewort = (EinWort)arrWords[ascii].GetByIndex(wordarrposition); }
            catch
            {
                long filepos = (long)arrWords[ascii].GetByIndex(wordarrposition);
                myFileStreamMemorySaver.Position = filepos;
                tewort = (EinWort)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
                arrWords[ascii].SetByIndex(wordarrposition, tewort);
            }
            return tewort.Counter;
        }
        public StringBuilder DescribeWords(string word, int outformat)
        {
            StringBuilder writeback = new StringBuilder();
            // An empty term sets error 501, and the global ServerError state then suppresses
            // output. If an earlier error is still set, nothing is written either.
            if (word.Length < 1) { ServerError.SetError(501, ""); }
            if (!ServerError.HasError())
            {
                // Matches come from the global Settings.WordlistStore, and each match is described
                // by this instance, one line per word.
                ArrayList sr = Settings.WordlistStore.Lookup(word, "");
                for (int i = 0; i < sr.Count; i++)
                {
                    string tempword = sr[i].ToString();
                    writeback.Append(this.DescribeWord(tempword, outformat, false) + "\n");
                }
            }
            return writeback;
        }
        public StringBuilder DescribeGroups(string word, int outformat)
        {
            // Groups matched words by feature position. Each content record "12.3.4" contributes
            // the key "3_4", taken from its second and third dot fields. For example, "haus" with
            // "12.3.4;15.3.4;" and "hausboot" with "7.3.4;" give synosol["3_4"] = "haus;hausboot".
            // Error 601 is set for an empty term.
            StringBuilder writeback = new StringBuilder();
            SortedList synosol = new SortedList();
            if (word.Length < 1) { ServerError.SetError(601, ""); }
            if (!ServerError.HasError())
            {
                ArrayList sr = Settings.WordlistStore.Lookup(word, "");
                SortedList temparr = new SortedList();
                for (int i = 0; i < sr.Count; i++)
                {
                    string tempword = sr[i].ToString();
                    string tempout = Settings.WordlistStore.GetContent(tempword);
                    string tempout2 = tempout;
                    string[] recs = tempout2.Split(new char[] { ';' });
                    // Doppelte Spalten aussortieren
                    int position = 0;
                    // Stops one short because the trailing ';' leaves an empty last piece.
                    for (int x = 0; x < recs.Length - 1; x++)
                    {
                        string[] bits = recs[x].Split(new char[] { '.' });
                        string key = bits[1] + "_" + bits[2];
                        position = temparr.IndexOfKey(key);
                        // Within one word, a key is kept only once, so a word appears at most once
                        // per key.
                        if (position < 0)
                        {
                            temparr.Add(key, tempword);
                        }
                    }
                    //Jetzt temparr auf die Sammelliste
                    for (int x = 0; x < temparr.Count; x++)
                    {
                        string key = temparr.GetKey(x).ToString();
                        string sammelword = temparr.GetByIndex(x).ToString();
                        position = synosol.IndexOfKey(key);
                        if (position < 0)
                        {
                            synosol.Add(key, sammelword);
                        }
                        else
                        {
                            sammelword = (string)synosol.GetByIndex(position) + ";" + sammelword;
                            synosol.SetByIndex(position, sammelword);
                        }
                    }
                    // Cleared so the next word starts its own deduplication.
                    temparr.Clear();
                }
                // -99 makes collectallworddata start from the top-level nodes of
                // StructNodes.arrStruc.
                writeback.Append(collectallworddata(-99, outformat, "", synosol));
            }
            return writeback;
        }

        /// <summary>
        /// Recursively renders the StructNodes tree with the grouped words. outformat 0 is indented
        /// text, 1 is XML named after nodes and variants, and 2 is XML with N-index tags.
        /// sammelwordlist maps "nodeIndex_variantIndex" to a semicolon list of words.
        /// </summary>
        private string collectallworddata(int nodecode, int outformat, string whitespace, SortedList sammelwordlist)
        {
            string returner = "";
            int i;
            string newspace = "   ";
            StructNodes tempnode;
            string lastone = "";
            string[] nodecodes;
            string tagname;
            // Finds the smallest deep value and collects the names of every node at that depth in
            // array order, separated by ';'. An empty arrStruc leaves tagname empty and returns
            // the "No Node" message.
            if (nodecode == -99) // Über alles aufsammeln!
            {
                tagname = "";
                nodecode = 999999;
                for (int x = 0; x < StructNodes.arrStruc.Count; x++)
                {
                    tempnode = (StructNodes)StructNodes.arrStruc[x];
                    if (tempnode.deep == nodecode)
                    {
                        lastone = lastone + ";" + tempnode.NodeName;
                    }
                    if (tempnode.deep < nodecode)
                    {
                        tagname = tempnode.NodeName;
                        lastone = tempnode.NodeName;
                        nodecode = tempnode.deep;
                    }
                }
                if (tagname.Length < 1)
                {
                    returner = "No Node with this Name!";
                    return returner;
                }
                else
                {
                    nodecodes = lastone.Split(new char[] { ';' });
                }
            }
            else
            {
                // A given index renders just that node; its name is split like the top-level list
                // so the loop below works the same way.
                tempnode = (StructNodes)StructNodes.arrStruc[nodecode];
                lastone = tempnode.NodeName;
                nodecodes = lastone.Split(new char[] { ';' });
                if (nodecode == -1)
                {
                    returner = "No Node with this Name!";
                    return returner; 
                }
            }
            returner = "";
            for (int bbb = 0; bbb < nodecodes.Length; bbb++)
            {
                // Each name is looked up again by FindNodeIndex, so the rendered index is the one
                // that name resolves to.
                nodecode = StructNodes.FindNodeIndex(nodecodes[bbb]);
                tempnode = (StructNodes)StructNodes.arrStruc[nodecode];
                //
                if (outformat == 0)
                {
                    // lastone holds exactly the opening text just appended; the closing step
                    // compares against it to tell whether anything followed.
                    returner = returner + whitespace + ">"
                        + tempnode.NodeName + " (" + nodecode + ")";
                    lastone = whitespace + ">"
                        + tempnode.NodeName + " (" + nodecode + ")";
                }
                if (outformat == 1)
                {
                    returner = returner + "<" + tempnode.NodeName + ">";
                    lastone = "<" + tempnode.NodeName + ">";
                }
                if (outformat == 2)
                {
                    returner = returner + "<N" + nodecode + ">";
                    lastone = "<N" + nodecode + ">";                    
                }
                string currensol;
                for (i = 0; i < tempnode.StructVariantD.Count; i++)
                {
                    StructVarianten structvarianten = (StructVarianten)tempnode.StructVariantD[i];
                    // The words for a variant are looked up by "node_variant", the same key
                    // DescribeGroups built from content records.
                    int position = sammelwordlist.IndexOfKey(nodecode + "_" + i.ToString());
                    if (position > -1)
                    {
                        currensol = XmlEscaper.ReplaceBackSpecialChars(sammelwordlist.GetByIndex(position).ToString());
                    }
                    else { currensol = ""; }
                    if (outformat == 0)
                    {
                        returner = returner +
                            "\n" + whitespace + newspace + structvarianten.VariantName + " (" + (currensol) + ")";
                    }
                    if (outformat == 1) 
                    {
                        // XML output: a variant with words becomes an element with the words when
                        // ServerError.Instance.IsActive is set, and an empty element otherwise. A
                        // variant without words gets an empty element only when IsDirty is set.
                        if (currensol.Length>0) {
                        if (ServerError.Instance.IsActive) 
                        {
                        returner = returner + "<" + structvarianten.VariantName + ">" + currensol + "</" + structvarianten.VariantName + ">";
                        }
                        else
                        {
                        returner = returner + "<" + structvarianten.VariantName + "/>";
                        } }
                        else if (ServerError.Instance.IsDirty) 
                        {
                            returner = returner + "<" + structvarianten.VariantName + "/>";
                        }
                    }
                    if (outformat == 2) 
                    {
                        if (currensol.Length>0) {
                        if (ServerError.Instance.IsActive) 
                        {
                        returner = returner + "<N" + nodecode + "_" + i.ToString() + ">" + currensol + "</N" + nodecode + "_" + i.ToString() + ">";
                        }
                        else
                        {
                        returner = returner + "<N" + nodecode + "_" + i.ToString() + "/>";
                        } }
                        else if (ServerError.Instance.IsDirty) 
                        {
                        returner = returner + "<N" + nodecode + "_" + i.ToString() + "/>";
                        }
                    }
                    // VariantRelation lists targets such as "5.0;"; the number before the first
                    // dot is the child node index, rendered recursively one level deeper.
                    if (structvarianten.VariantRelation.Length > 0)
                    {
                        char[] tempar = { ';', ' ' };
                        string[] testrel = structvarianten.VariantRelation.Split(tempar);                       
                        int tar;
                        // The last split piece is skipped because the trailing ';' leaves it
                        // empty.
                        for (int ar = 0; ar < (testrel.Length - 1); ar++)
                        {
                            string[] nextone = testrel[ar].Split(new char[] { '.' });
                            tar = int.Parse(nextone[0]);
                            if (outformat == 0)
                            {
                                returner = returner + "\n" + collectallworddata(tar, 0
                                    , whitespace + newspace, sammelwordlist);
                            }
                            if (outformat == 1) 
                            {
                                returner = returner + collectallworddata(tar, 1, "", sammelwordlist);
                            }
                            if (outformat == 2) 
                            {
                                returner = returner + collectallworddata(tar, 2, "", sammelwordlist);
                            }                            
                        }
                    }
                }
                // In XML, when nothing was written after a node's opening tag and IsClosed is not
                // set, the opening tag is removed, so "<Haus>" with no children disappears.
                // Otherwise the node is closed.
                if (outformat == 1 && (returner.Substring(returner.Length - lastone.Length) == lastone) && (!ServerError.Instance.IsClosed))
                {
                    returner = returner.Substring(0,returner.Length - lastone.Length);
                }
                else if (outformat == 1) { returner = returner + "</" + tempnode.NodeName + ">"; }
                //
                if (outformat == 2 && (returner.Substring(returner.Length - lastone.Length) == lastone) && (!ServerError.Instance.IsClosed))
                {
                    returner = returner.Substring(0, returner.Length - lastone.Length);
                }
                else if (outformat == 2) { returner = returner + "</N" + nodecode + ">"; }
            }
            return returner;
        }
        /// <summary>
        /// Gibt Auskunft anhand eines abzufragenden Wortes.
        /// </summary>
        /// <param name="word">Das Wort, das abgefragt werden soll.</param>
        /// <param name="outformat">outformat 0=normaltext, 1=xml, 98 = soundex</param>
        /// <returns></returns>
        public string DescribeWord(string word, int outformat, bool stoplist_test)
        {
            // Describes one word. Format 0 gives "word (synonyms) / counter", 98 gives "word /
            // soundex" and 1 gives a <word used="n"> element. With stoplist_test, formats 0 and 98
            // show the raw content instead. A missing word gives a text or XML "not used" result,
            // and other formats give "".
            string writeback = "";
            // FindWord only lowercases, so the word must already be in stored form and its bucket
            // must exist.
            int wordarrposition = this.FindWord(word);
            if (wordarrposition < 0)
            {// Fehler //
                if (outformat == 0) { writeback = word + " is not used!"; }
                if (outformat == 1) { writeback = "<word used=\"0\"/>"; }             
                return writeback;
            }
            EinWort tewort;
            // The counter comes from the global Settings.WordlistStore, while the entry and
            // content come from this instance.
            int counter = Settings.WordlistStore.GetCounter(word);

            if (stoplist_test)
            {
                string content = GetContent(word);
                if (outformat == 0) { writeback = word + " / " + counter + " / " + content; }
                if (outformat == 98) { writeback = word + " / " + counter + " / " + content; }
                if (outformat == 1) { writeback = "<word used=\"" + counter + "\">" + XmlEscaper.ReplaceBackSpecialChars(word) + "</word>"; }

            }
            else
            {
                if (outformat == 0)
                {
                    tewort = GetEntry(word);
                    writeback = word + " (" + tewort.Synonym + ") / " + counter;
                }
                if (outformat == 98)
                {
                    tewort = GetEntry(word);
                    writeback = word + " / " + tewort.Soundex.ToString();
                }
                if (outformat == 1) { writeback = "<word used=\"" + counter + "\">" + XmlEscaper.ReplaceBackSpecialChars(word) + "</word>"; }
            }
            return writeback;
        }
        /// <summary>
        /// Erstellt Verwandwortliste
        /// </summary>
        /// <param name="line">Zeile</param>
        public string AddSynonym(string line)
        {
            // Reads a line "a=b" and appends each word to the other's Synonym list, joined by ';'
            // when the list already has words. Sides are lowercased but not trimmed, and a side
            // not in the list is skipped silently. The line must contain '='. Always returns "OK".
            int yup;
            EinWort ewort;
            bool singleSide = false;
            int i = line.ToLower().IndexOf("singleside");
            // "singleside" cuts the line one character before that word, dropping the space before
            // it, so "auto=wagen singleside" becomes "auto=wagen" and only "auto" gets "wagen".
            if (i > -1) { line = line.Substring(0, i - 1); singleSide = true; }
            string[] synonyms = line.Split(new char[] { '=' });
            string part1 = synonyms[0];
            string part2 = synonyms[1];
            string word = part1.ToLower();
            char chara = word[0];
            int ascii1 = Convert.ToInt32(chara);
            if (ascii1 > (WordBuckets - 1)) { ascii1 = (WordBuckets - 1); }
            // A missing bucket counts as not found instead of being created.
            yup = (arrWords[ascii1] == null) ? -1 : arrWords[ascii1].IndexOfKey(word);
            if (yup > -1)
            {
                ewort = (EinWort)arrWords[ascii1].GetByIndex(yup);
                if (ewort.Synonym.Length > 0) { ewort.Synonym = ewort.Synonym + ";"; }
                ewort.Synonym = ewort.Synonym + part2.ToLower();
                arrWords[ascii1].SetByIndex(yup, ewort);
            }
            if (!singleSide)
            {
                word = part2.ToLower();
                chara = word[0];
                int ascii2 = Convert.ToInt32(chara);
                if (ascii2 > (WordBuckets - 1)) { ascii2 = (WordBuckets - 1); }
                yup = (arrWords[ascii2] == null) ? -1 : arrWords[ascii2].IndexOfKey(word);
                if (yup > -1)
                {
                    ewort = (EinWort)arrWords[ascii2].GetByIndex(yup);
                    if (ewort.Synonym.Length > 0) { ewort.Synonym = ewort.Synonym + ";"; }
                    ewort.Synonym = ewort.Synonym + part1.ToLower();
                    arrWords[ascii2].SetByIndex(yup, ewort);
                }
            }
            glb_WordlistHasToBeSaved = true;
            return "OK";
        }
        /// <summary>
        /// Merges a temporary bucket file into the main one bucket by bucket. Both files must hold
        /// 256 serialized SortedLists in bucket order. The main file is renamed with a "~~" prefix,
        /// read alongside the other, and rewritten under its own name; inline contents are appended
        /// and counters summed for shared words. Both inputs are deleted afterwards.
        /// </summary>
        private void MergeToFirstWordlistfile(string wordlistpath, string wordlistname, string filename1, string filename2)
        {
            EinWort home_w, temp_w;
            SortedList hoard = new SortedList();
            SortedList tosafe = new SortedList();
            Stream StreamA = File.OpenRead(wordlistpath + filename1 + filename2);
            BinaryFormatter binaryFormatterA = new BinaryFormatter();
        File.Move(wordlistpath + wordlistname + filename2, wordlistpath + "~~" + wordlistname + filename2);
            Stream StreamB = File.OpenRead(wordlistpath + "~~" + wordlistname + filename2);
            BinaryFormatter binaryFormatterB = new BinaryFormatter();
            Stream stream = File.Create(wordlistpath + wordlistname + filename2);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            for (int x = 0; x < WordBuckets; x++)
            {
                tosafe = (SortedList)binaryFormatterA.Deserialize(StreamA);
                hoard.Clear();
                hoard = (SortedList)binaryFormatterB.Deserialize(StreamB);
                for (int i = 0; i < hoard.Count; i++)
                {
                    string temp = hoard.GetKey(i).ToString();
                    temp_w = (EinWort)hoard.GetByIndex(i);
                    int position = tosafe.IndexOfKey(temp);
                    if (position > -1)
                    {
                        home_w = (EinWort)tosafe.GetByIndex(position);
                            home_w.Content.Append(temp_w.Content.ToString());
                        home_w.Counter = home_w.Counter + temp_w.Counter;
                        home_w.Blocks = (short)(home_w.Blocks + home_w.Blocks);
                        tosafe.SetByIndex(position, home_w);
                    }
                    else
                    {
                        tosafe.Add(temp, temp_w);
                    }
                }
                if (tosafe == null) { tosafe = new SortedList(); }
                binaryFormatter.Serialize(stream, tosafe);
                tosafe.Clear();
                hoard.Clear();
            }
            StreamA.Close();
            StreamB.Close();
            stream.Close();
            File.Delete(wordlistpath + "~~" + wordlistname + filename2);
            File.Delete(wordlistpath + filename1 + filename2);
            binaryFormatterA = null;
            binaryFormatterB = null;
            binaryFormatter = null;
            GC.Collect();
        }
        /// <summary>
        /// Brings the temp word lists of a file import (SaveWordlistCopy files, by default "name_n" + diskpos for
        /// n below glb_TheG10MergeCounter) back into the list in memory and deletes them. Contents a copy holds
        /// inline are appended to the content file; words found twice get both content positions.
        /// </summary>
        public void MergeWordlists(string wordlistpath, string wordlistname, string diskpos, ArrayList wordlistnames)
        {
            // Without a name list, the names are "wordlistname_0" to "wordlistname_(n-1)" using
            // glb_TheG10MergeCounter. Files that don't exist are skipped.
            if (wordlistnames == null)
            {
                wordlistnames = new ArrayList();
                for (int n = 0; n < glb_TheG10MergeCounter; n++) { wordlistnames.Add(wordlistname + "_" + n); }
            }
            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All));
            foreach (string name in wordlistnames)
            {
                if (!File.Exists(wordlistpath + name + diskpos)) { continue; }
                Stream stream = File.OpenRead(wordlistpath + name + diskpos);
                for (int x = 0; x < WordBuckets; x++)
                {
                    // Each file holds one serialized SortedList per bucket, the format
                    // SaveWordlistCopy writes, so bucket x of the copy merges into bucket x here.
                    SortedList copy = (SortedList)formatter.Deserialize(stream);
                    if (arrWords[x] == null) { arrWords[x] = new SortedList(); }
                    for (int i = 0; i < copy.Count; i++)
                    {
                        string word = copy.GetKey(i).ToString();
                        EinWort ew = (EinWort)copy.GetByIndex(i);
                        if (ew.Content != null && ew.Content.Length > 0)
                        {
                            ew.Diskpos = new ArrayList();
                            // Inline content goes to the .wdc file at wordlistpath+wordlistname,
                            // not the Settings path, and its offset replaces the copy's Diskpos.
                            ew.Diskpos.Add(AppendContent(wordlistpath, wordlistname, ew.Content.ToString()));
                        }
                        // After the move the entry keeps only offsets, like entries added by
                        // AddWord.
                        ew.Content = new StringBuilder();
                        int position = arrWords[x].IndexOfKey(word);
                        if (position > -1)
                        {
                            // A word already listed gets the copy's offsets appended and the
                            // counters summed; its soundex entry is not added again.
                            EinWort home = (EinWort)arrWords[x].GetByIndex(position);
                            home.Diskpos.AddRange(ew.Diskpos);
                            home.Counter = home.Counter + ew.Counter;
                            arrWords[x].SetByIndex(position, home);
                            continue;
                        }
                        arrWords[x].Add(word, ew);
                        if ((Settings.IsPreloadEnabled) && (ew.Soundex.Length > 0))
                        {
                            int soundpos = Sound.arrSoundList.IndexOfKey(ew.Soundex);
                            if (soundpos > -1) { Sound.arrSoundList.SetByIndex(soundpos, Sound.arrSoundList.GetByIndex(soundpos).ToString() + ";" + word); }
                            else { Sound.arrSoundList.Add(ew.Soundex, word); }
                        }
                    }
                }
                stream.Close();
                // Each copy is deleted once all its buckets are merged.
                File.Delete(wordlistpath + name + diskpos);
            }
            glb_WordlistHasToBeSaved = true;
        }

        public void OpenContent(string wordlistpath, string wordlistname, string diskpos)
        {
            if (File.Exists(wordlistpath + wordlistname + diskpos))
            {
                // Opens the .wdc file for reading; File.OpenRead throws when it is missing.
                // ReadContent then uses the stream and reader.
                myWordlistContentStream = File.OpenRead(wordlistpath + wordlistname + diskpos);
            }
            else
            {
                myWordlistContentStream = File.OpenRead(wordlistpath + wordlistname + diskpos);
            }
            ContentReader = new BinaryReader(myWordlistContentStream);
        }
        public void CloseContent()
        {
            // Only the stream is closed; ReadContent sees it as unreadable and reopens it on its
            // next call.
            if (myWordlistContentStream != null) { myWordlistContentStream.Close(); }
            ContentReader = null;
        }
        /// <summary>
        /// Returns the occurrence records for the given .wdc offsets, keeping only those whose
        /// father entry is not hidden, in the form "12.3.4;15.3.4;".
        /// </summary>
        public string ReadContent(ArrayList allecontentpositionen)
        {
            	StringBuilder content = new StringBuilder();

            //
            if (myWordlistContentStream == null || !myWordlistContentStream.CanRead)
            {
                string diskpos = ".wdc";
                myWordlistContentStream = File.OpenRead(Settings.DataFolder + Settings.SavePath + diskpos);
                ContentReader = new BinaryReader(myWordlistContentStream);
            }
            //
            for (int x = 0; x < allecontentpositionen.Count; x++)
            {
                // Seeks from the start of the file, then reads the length-prefixed string that
                // BinaryWriter.Write put there.
                myWordlistContentStream.Seek((long)allecontentpositionen[x], 0);
                content.Append(ContentReader.ReadString());
            }
            //
            string forswap = content.ToString();
            string[] strDocContPos = forswap.Split(new char[] { ';' });
            Neuronen.FatherEntry einNFA = new Neuronen.FatherEntry(0);
            //
            StringBuilder newContent = new StringBuilder();
            // Each record's first dot field is the number passed to Neuronen.ReadFatherEntry; the
            // trailing empty piece is skipped.
            for (int x = 0; x < (strDocContPos.Length - 1); x++)
            {
                string[] strcuts_single = strDocContPos[x].Split(new char[] { '.' });
                int einNFA_nr = System.Convert.ToInt32(strcuts_single[0]);
                einNFA = Neuronen.ReadFatherEntry(einNFA_nr, einNFA); //RAM Handling für NFAs
                if (!einNFA.Hide) { newContent.Append(strDocContPos[x] + ";"); }
            }
            return newContent.ToString();
        }
        public long AppendContent(string content)
        {
            // Uses Settings.DataFolder and Settings.SavePath as the .wdc location.
            long ret = AppendContent(Settings.DataFolder, Settings.SavePath, content);
            return ret;
        }
        public long AppendContent(string filepath, string filename1, string content)
        {
            string diskpos_default = ".wdc";
            //
            if (myWordlistContentStream != null) { myWordlistContentStream.Close(); }
            FileStream fs = File.Open(filepath + filename1 + diskpos_default, FileMode.Append, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);
            // In Append mode the position starts at the end of the file, which becomes the
            // record's offset. For example, writing "12.3.4;" to an empty file returns 0 and
            // leaves 8 bytes: one length byte and seven characters. The next append returns 8.
            long info = fs.Position;
            bw.Write(content);
            bw.Close();
            fs.Close();
            return info;
        }
        /// <summary>
        /// Speichert das Wörterbuch auf die Festplatte ab. 
        /// </summary>
        public void SaveWordlist(string wordlistpath, string wordlistname, bool MergeFiles, bool ClearWordlistInMemory)
    {
            // Writes the .wdl file and the .qst index. Per bucket, .wdl holds the count, then for
            // each word the key and the EinWort with Content null. .qst holds the count, then each
            // key and the .wdl offset of its entry. Offset-valued entries are read from the old
            // file and rewritten.
            Wordlist.EinWort ewort = new EinWort(0, 0, false, 0, null);
        string diskpos = ".wdl";

        bool memstream_was_open = false;
        bool memstream_was_swaped_to_memory = false;
        long filepos = 0;

        DateTime start = DateTime.Now;
        //
        if (File.Exists(wordlistpath + wordlistname + diskpos))
        {
            // In compression mode, entries stored as offsets still point into the old .wdl. It is
            // renamed to .wdll and the memory saver is reopened on it, so those entries stay
            // readable while the new file is written.
            if (Settings.IsCompressionEnabled)
            {
                memstream_was_open = true;
                myFileStreamMemorySaver.Close();
                Application.DoEvents();
                File.Move(wordlistpath + wordlistname + diskpos, wordlistpath + wordlistname + diskpos + "l");
                myFileStreamMemorySaver = File.OpenRead(wordlistpath + wordlistname + diskpos + "l");
                Application.DoEvents();
                File.Delete(wordlistpath + wordlistname + diskpos);
            }
            else
            {
                File.Delete(wordlistpath + wordlistname + diskpos);
            }
        }
        //
        string tempfilename = "~" + wordlistname;
        // When merging and a .wdl still exists, it is moved aside as "~name.wdl" and merged into
        // the new file after writing.
        if (MergeFiles && File.Exists(wordlistpath + wordlistname + diskpos))
        {
            File.Move(wordlistpath + wordlistname + diskpos, wordlistpath + tempfilename + diskpos);
        }
        //
        Application.DoEvents();
        Stream stream = File.Create(wordlistpath + wordlistname + diskpos);
        StreamingContext context = new StreamingContext(StreamingContextStates.All);
        BinaryFormatter formatter = new BinaryFormatter(null, context);
        Stream pos_stream = File.Create(wordlistpath + wordlistname + ".qst");
        //
        for (int x = 0; x < WordBuckets; x++)
        { 
            if (arrWords[x] == null) { arrWords[x] = new SortedList(); }
            // The count comes first so LoadWordlist knows how many key/entry pairs to read for
            // this bucket.
            formatter.Serialize(stream, arrWords[x].Count);
            formatter.Serialize(pos_stream, arrWords[x].Count);
            for (int i = 0; i < arrWords[x].Count; i++)
            {
                memstream_was_swaped_to_memory = false;
                formatter.Serialize(stream, arrWords[x].GetKey(i).ToString());
                formatter.Serialize(pos_stream, arrWords[x].GetKey(i).ToString());
                // The position after the key is the offset of the entry, which LoadWordlist stores
                // for offset-valued entries.
                formatter.Serialize(pos_stream, stream.Position);
                    //
                    try
                    {
                        Type ti = arrWords[x].GetByIndex(i).GetType();
                        // A long value is an offset into the old file; it is deserialized from
                        // there so the full entry can be written into the new file.
                        if (ti != typeof(long))
                        {
                            ewort = (EinWort)arrWords[x].GetByIndex(i);
                        }
                        else
                        {
                            filepos = (long)arrWords[x].GetByIndex(i);
                            myFileStreamMemorySaver.Position = filepos;
                            try
                            {
                                ewort = (EinWort)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
                                memstream_was_swaped_to_memory = true;
                            }
                            catch
                            {
                                // A failed read shows a blocking message box and writes an empty
                                // entry, so the file keeps its key/entry order.
                                MessageBox.Show("Fehler beim Einlesen eines Wortes aufgetreten!\n" + "Wort: " + arrWords[x].GetKey(i).ToString() + "\nPlattenposition:" + filepos.ToString() + "\nBitte benachrichtigen Sie ihren Systembetreuer.\n", "Fehler aufgetreten", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                ewort = new EinWort (0, 0, false, 0, null);
                            }
                }
            }
            catch
            {
                        MessageBox.Show("Fehler beim Einlesen eines Wortes Position 2 aufgetreten!\n" + "Wort: " + arrWords[x].GetKey(i).ToString() + "\nPlattenposition:" + filepos.ToString() + "\nBitte benachrichtigen Sie ihren Systembetreuer.\n", "Fehler aufgetreten", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    //
                    ewort.Content = null;
                // currpos is the entry's new offset. An entry that came from the old file is
                // replaced by this offset, which points into the new .wdl the memory saver is
                // reopened on below.
                long currpos = stream.Position;
                formatter.Serialize(stream, ewort);
                if (memstream_was_swaped_to_memory)
                {
                    arrWords[x].SetByIndex(i, currpos);
                }

            }
            // Buckets are emptied only after all their entries are written.
            if (ClearWordlistInMemory)
            {
                arrWords[x].Clear();
            }
    }
        //
        stream.Close();
        pos_stream.Close();
        formatter = null;
    //
        if (MergeFiles && File.Exists(wordlistpath + tempfilename + diskpos))
    {
            MergeToFirstWordlistfile(wordlistpath, wordlistname, tempfilename, diskpos);
        }
        //
        if (Settings.IsCompressionEnabled)
        {
            // The .wdll copy is no longer needed once every offset points into the new file.
            if (memstream_was_open)
            {
                myFileStreamMemorySaver.Close();
                File.Delete(wordlistpath + wordlistname + diskpos + "l");
            }
            myFileStreamMemorySaver = File.OpenRead(wordlistpath + wordlistname + diskpos);
        }
        //
        DateTime end = DateTime.Now;
        // Elapsed save time is printed to the console.
        TimeSpan time = end.Subtract(start);
        string outTime = "\n\nSave Wordlist - Needed time: " + time.ToString();
        Console.WriteLine(outTime);
    }
    /// <summary>
    /// Speichert das Wörterbuch auf die Festplatte ab. 
    /// </summary>
        public void SaveWordlistCopy(string wordlistpath, string wordlistname, bool MergeFiles, string diskpos)
    {
        // Writes each bucket as one whole serialized SortedList, the format MergeWordlists and
        // MergeToFirstWordlistfile read. An existing file with that name is replaced.
        if (File.Exists(wordlistpath + wordlistname + diskpos)) { File.Delete(wordlistpath + wordlistname + diskpos); }
        Stream stream = File.Create(wordlistpath + wordlistname + diskpos);
                StreamingContext context = new StreamingContext(StreamingContextStates.All);
                BinaryFormatter formatter = new BinaryFormatter(null, context);
        for (int x = 0; x < WordBuckets; x++)
        {
                if (arrWords[x] == null) { arrWords[x] = new SortedList(); }
                else if (glb_WordSwap)
                {
                    // In swap mode, each entry's Content is filled from the .wdc file and written
                    // back into the bucket. Afterwards every entry in memory is an EinWort
                    // carrying its content, including those that were offsets.
                    for (int r = 0; r < arrWords[x].Count; r++)
                    {
                        EinWort tempword = EntryAt(arrWords[x], r);
                        tempword.Content = new StringBuilder();
                        tempword.Content.Append(ReadContent(tempword.Diskpos));
                        arrWords[x].SetByIndex(r, tempword);
                    }
                }
            formatter.Serialize(stream, arrWords[x]);
        }

        stream.Close();
        formatter = null;
    }
    /// <summary>
    /// Läd die Wordlist-Dateien in den Hauptspeicher. Dateiname als Parameter setzbar, falls SS mehr als die Standard-Wordlist öffnen soll (SearchEngine-Jobs)
    /// </summary>
    public int LoadWordlist(string wordlistpath, string wordlistname, bool noContent)
    {
            // Loads the .wdl file into the buckets and returns the number of words. The
            // memory-saver stream opened on it stays open for later on-demand reads.
            string diskpos = ".wdl";
        int result = 0;
        long resultpos = -1;
        int erg = 0;
        Stream myFileStream = null;
        bool createQstInMemorysaverMode = false;
            //
            StreamingContext context = new StreamingContext(StreamingContextStates.All);
            BinaryFormatter formatter = new BinaryFormatter(null, context);
            myFileStreamMemorySaver = File.OpenRead(wordlistpath + wordlistname + diskpos);
            deserializerMemorySaver = new BinaryFormatter(null, context);

            // With Settings.IsHighlightEnabled, an existing .qst supplies keys and offsets only,
            // so every entry becomes an offset. A missing .qst is rebuilt while reading the .wdl
            // file.
            if (Settings.IsHighlightEnabled)
            {
                if (File.Exists(wordlistpath + wordlistname + ".qst"))
                {
                    myFileStream = File.OpenRead(wordlistpath + wordlistname + ".qst");
                }
                else
                { 
                    createQstInMemorysaverMode = true;
                    myFileStream = File.Create(wordlistpath + wordlistname + ".qst");
                }
            }
            //
            diskpos = ".wdc";
            // The content file is opened only if present; ReadContent needs it when content is
            // loaded.
            if (File.Exists(wordlistpath + wordlistname + diskpos))
            {
                myWordlistContentStream = File.OpenRead(wordlistpath + wordlistname + diskpos);
                ContentReader = new BinaryReader(myWordlistContentStream);
            }
            //
        string word = "";
        for (int x = 0; x < WordBuckets; x++)
        {
            // Every bucket is replaced by a new list, so the load discards earlier contents.
            arrWords[x] = new SortedList();
                if (Settings.IsHighlightEnabled && !createQstInMemorysaverMode)
                {
                    result = (int)deserializerMemorySaver.Deserialize(myFileStream);
                }
            else
                {
                    result = (int)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
                }
                if (createQstInMemorysaverMode)
                {
                    formatter.Serialize(myFileStream, result);
                }
                for (int i = 0; i < result; i++)
            {
                    if (Settings.IsHighlightEnabled && !createQstInMemorysaverMode)
                    {
                        word = (string)deserializerMemorySaver.Deserialize(myFileStream);
                        resultpos = (long)deserializerMemorySaver.Deserialize(myFileStream);
                        arrWords[x].Add(word, resultpos);
                    }
                    else
                    {
                        word = (string)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
                        // The position after the key is where the entry starts, the same offset
                        // SaveWordlist wrote to .qst.
                        resultpos = myFileStreamMemorySaver.Position;
                        EinWort ewort = (EinWort)deserializerMemorySaver.Deserialize(myFileStreamMemorySaver);
                        // Unless noContent is set, content is read from the .wdc file right away
                        // and kept inline.
                        if (!noContent) { ewort.Content = new StringBuilder(ReadContent(ewort.Diskpos)); }
                        // In compression mode only the offset is kept, and the entry is read again
                        // from the memory-saver file when needed.
                        if (Settings.IsCompressionEnabled)
                        {
                            arrWords[x].Add(word, resultpos);
                        }
                        else
                        {
                            arrWords[x].Add(word, ewort);
                        }
                        if (createQstInMemorysaverMode)
                        {
                            formatter.Serialize(myFileStream, word);
                            formatter.Serialize(myFileStream, resultpos);
                        }
                    }
                    erg++;
            }
        }
            // The content stream is closed after a content load; ReadContent reopens it on demand.
            if (!noContent) { myWordlistContentStream.Close(); }
        if (Settings.IsHighlightEnabled) { myFileStream.Close(); }
        return erg;
    }
    /// <summary>
    /// Wortliste löschen. 
    /// </summary>
    public void ClearAll()
    {
        // Buckets are emptied but kept as objects, so later methods don't need to recreate them.
        for (int x = 0; x < WordBuckets; x++)
        {
                if (arrWords[x] != null) 
                {
                    arrWords[x].Clear();
                }
        }
            // Filestreams Schließen
            if (myWordlistContentStream != null) { myWordlistContentStream.Close(); }
            // After this, offset lookups through EntryAt fail until LoadWordlist opens the memory
            // saver again.
            if (myFileStreamMemorySaver != null) { myFileStreamMemorySaver.Close(); }
            ContentReader = null;

    }
    /// <summary>
    /// Stopliste laden
    /// </summary>
        public bool LoadStoplist(string path, string file, string ext, bool load)
        {
            // Reads a stop list file only when load is true and the file exists, and always
            // returns true. The file is read as UTF-7. Each line's text before "//" is trimmed and
            // used as a key; a number after "//" becomes the value on lines longer than 4
            // characters. Empty keys and duplicates are skipped, so "und //57" adds "und" with 57
            // and "// comment" adds nothing.
            if (load)
            {
                FileInfo fileInfo = new FileInfo(path + file + ext);
                if (fileInfo.Exists)
                {
                    StreamReader SR = new StreamReader(path + file + ext, System.Text.Encoding.UTF7);
                    string strLine = "";
                    while ((strLine = SR.ReadLine()) != null)
                    {
                        int j = strLine.IndexOf("//");
                        int startString = 0;
                        if (j > -1 && strLine.Length > 4)
                        {
                            double tempnr = 0;
                            bool canbe = double.TryParse(strLine.Substring(j + 2), System.Globalization.NumberStyles.Any, null, out tempnr);
                            if (canbe)
                            {
                                startString = (int)tempnr;
                            }
                        }
                        if (j > -1) { strLine = strLine.Substring(0, j); }
                        strLine = strLine.Trim();
                        if (Stoplist.IndexOfKey(strLine) < 0 && strLine.Length > 0)
                        {
                            Stoplist.Add(strLine, startString);
                        }
                    }
                    SR.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// Prüfen ob das übergebene Wort in Stopliste enthalten ist.
        /// </summary>
        /// <param name="word">Das zu prüfende Wort.</param>
        /// <returns>True, oder false.</returns>
        public bool IsStopword(string word)
        {
            // Trims and then looks for an exact key. AddWord passes the normalized, lowercased
            // word, so stop list entries must be stored the same way to match.
            string tempword = word.Trim();
            int position = Stoplist.IndexOfKey(tempword);
            if (position < 0) { return false; }
            return true;
        }

        private SortedList reduce_arrWords_parallel(SortedList[] InSortedListArray)
        {
            // Merges several bucket lists into one: shared words get their content appended and
            // their counters summed, and words are registered in the soundex list. Unlike AddWord,
            // registration does not depend on Settings.IsPreloadEnabled. The first list must be
            // non-null.
            SortedList OutSortedList = new SortedList();
            Wordlist.EinWort home_w, temp_w;
            for (int i = 0; i < InSortedListArray.Length; i++)
            {
                if (i == 0)
                {
                    // Clone is shallow: the result and the first input share the same
                    // StringBuilder objects, so appending content to a shared word's builder
                    // changes it in both. SetByIndex on the clone leaves the input's stored
                    // entries unchanged.
                    OutSortedList = (SortedList)InSortedListArray[0].Clone();
                    for (int k2 = 0; k2 < OutSortedList.Count; k2++)
                    {
                        string part1 = OutSortedList.GetKey(k2).ToString();
                        temp_w = (EinWort)OutSortedList.GetByIndex(k2);
                        // Every word of the first list gets its soundex code recomputed and is
                        // added under that code.
                        temp_w.Soundex = Sound.EncodeByMethod(part1, ServerError.MinWordLength);
                        OutSortedList.SetByIndex(k2, temp_w);
                        //
                        if (temp_w.Soundex.Length>0)
                        {
                            Settings.IsSoundlistDirty = true;
                            int soundpos = Sound.arrSoundList.IndexOfKey(temp_w.Soundex);
                            if (soundpos > -1)
                            {
                                string b = Sound.arrSoundList.GetByIndex(soundpos).ToString();
                                b = b + ";" + part1;
                                Sound.arrSoundList.SetByIndex(soundpos, b);
                            }
                            else
                            {
                                Sound.arrSoundList.Add(temp_w.Soundex, part1);
                            }
                        }
                    }
            }
                else
                {
                    for (int k2 = 0; k2 < InSortedListArray[i].Count; k2++)
                    {
                        string temp = InSortedListArray[i].GetKey(k2).ToString();
                        temp_w = (EinWort)InSortedListArray[i].GetByIndex(k2);
                        int position = OutSortedList.IndexOfKey(temp);
                        if (position > -1)
                        {
                            home_w = (EinWort)OutSortedList.GetByIndex(position);
                                if ((home_w.Content==null)) {home_w.Content = new StringBuilder();}
                                // A missing Content on the target gets a new builder, but the
                                // incoming entry must have Content or ToString throws.
                                home_w.Content.Append(temp_w.Content.ToString());
                            home_w.Counter = home_w.Counter + temp_w.Counter;
                            home_w.Blocks = (short)(home_w.Blocks + home_w.Blocks);
                            OutSortedList.SetByIndex(position, home_w);
                        }
                        else
                        {
                            // New words from later lists get a code and soundex registration the
                            // same way the first list's words did.
                            temp_w.Soundex = Sound.EncodeByMethod(temp, ServerError.MinWordLength);
                            OutSortedList.Add(temp, temp_w);
                            //
                            if (temp_w.Soundex.Length > 0)
                            {
                                Settings.IsSoundlistDirty = true;
                                int soundpos = Sound.arrSoundList.IndexOfKey(temp_w.Soundex);
                                if (soundpos > -1)
                                {
                                    StringBuilder newb = new StringBuilder();
                                    newb.Append(Sound.arrSoundList.GetByIndex(soundpos).ToString());
                                    newb.Append(";" + temp);
                                    Sound.arrSoundList.SetByIndex(soundpos, newb.ToString());
                                }
                                else
                                {
                                    Sound.arrSoundList.Add(temp_w.Soundex, temp);
                                }
                            }
                        }
                    }
        }
            }
            return OutSortedList;
        }
    }
}
