/*
 * Ranks words related to a search query by how close they stand to the query words in the
 * documents the query matches. RankedSearch lowercases and may shorten the query, records its
 * words in QueryTerms, and runs it through CommandDispatcher to get hit ids. For each hit, the
 * exported text is split into tokens and the tokens IsIndexableTerm accepts go into
 * DocumentPositions. AddProximityScores then adds distance points to them, and each document's
 * points are summed into TermScores. The non-query words are re-sorted by total score and returned
 * highest first, all through static lists that ResetState empties.
 */
#region Using directives

using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;

using System.Globalization;
using System.Drawing.Printing;

using System.Windows.Forms;
using System.Management;

#endregion

namespace DalbeLia.SearchServer
{
    /// <summary>
    /// All state is static, so every call shares the same lists; RankedSearch clears them when it
    /// starts using them and again before it returns.
    /// </summary>
    public class HitRanker
    {
        ///<summary>
        /// Sortierte Liste der Suchwörter der aktuellen Anfrage. Für jede Anfrage wird die Liste neu aufgebaut.
        ///</summary>
        static public SortedList QueryTerms = new SortedList();
        ///<summary>
        /// Sortierte Liste der Wörter eines Dokuments mit ihren Positionen und Punkten.
        ///</summary>
        static public SortedList DocumentPositions = new SortedList();
        /// <summary>
        /// Total points per word, summed over all hit documents; keys are the words and values are
        /// boxed doubles.
        /// </summary>
        static public SortedList TermScores = new SortedList();
        /// <summary>
        /// Selects the formula in AddProximityScores: 1 adds raw distance points, 2 divides them by
        /// the word's counter from the word list, and any other value adds no points.
        /// </summary>
        static public ScoringOptions Options = new ScoringOptions();
        #region klassen
        ///<summary>
        /// Diese Klasse speichert die Positionen eines Worts im Dokument und die zugewiesenen Punkte.
        ///</summary>
        public class TermPosting
        {
            /// <summary>
            /// Semicolon-terminated list of 1-based token positions, e.g. "3;7;" for a word found
            /// as the third and seventh token.
            /// </summary>
            private string where;
            private double points;
            public TermPosting(string @where, double points)
            {
                this.where = @where;
                this.points = points;
            }
            public string Where
            {
                get { return where; }
                set { where = value; }
            }
            public double Points
            {
                get { return points; }
                set { points = value; }
            }

        }
        ///<summary>
        /// Aufbau der Klasse zum Speichern der Optionen für den Ähnlichkeitsvergleich.
        ///</summary>
        public class ScoringOptions
        {
            private int topmethode = 1; // [1 = Gesamtpunktzahl, 2 = Punkte gewichtet nach Anzahl der Einträge]
            public int Method
            {
                get { return topmethode; }
                set { topmethode = value; }
            }

        }
        #endregion
        /// <summary>
        /// Returns the related words for the query in suchstr, whose terms are joined by " and ".
        /// If the query is a single stopword, it sets error 301 and returns an empty builder.
        /// </summary>
        public static StringBuilder RankedSearch(string suchstr, int option, string context)
        {
            string thestr;
            thestr = suchstr;
            thestr = thestr.ToLower();
            int deb;
            string[] words;
            int i, l;
            string[] singlestr;
            StringBuilder x;
            int pos;
            string[] res;
            char[] delimiterChars;
            int h, doc, ii;
            string t1;
            string[] t1split;
            int tx;
            int o1, oldwhere;
            string where1;
            int ti;
            TermPosting tl;
            double tp, ant, score;
            int ri;
            string item;
            if (!ServerError.Instance.AllowRetry) {
                deb = 0;
            } else {
                // When retries are allowed, only the last ServerError.MaxWildcards terms are kept.
                // With five terms and a limit of three, deb is 2, so terms 2 to 4 are rejoined
                // with " and " and the lowercased result replaces suchstr.
                thestr = thestr.Replace(" and ", "#");
                words = thestr.Split('#');
                suchstr = "";
                deb = ServerError.MaxWildcards;
                deb = words.Length - deb;
                if (deb < 0) {
                    deb = 0;
                }
                for (i = deb; i <= (words.Length - 1); i++) {
                    if (i > deb) {
                        suchstr = suchstr + " and ";
                    }
                    suchstr = suchstr + words[i];
                }
                thestr = suchstr;
            }
            thestr = thestr.Replace(" and ", "#");
            x = new StringBuilder();
            QueryTerms.Clear();
            // Duplicate terms are stored once; the values are null because only the keys are
            // looked up.
            singlestr = thestr.Split('#');
            for (pos = 0; pos <= (singlestr.Length - 1); pos++) {
                if (!QueryTerms.ContainsKey(singlestr[pos].ToString())) {
                    QueryTerms.Add(singlestr[pos].ToString(), null);
                }
            }
            if (((singlestr.Length == 1) && Settings.WordlistStore.IsStopword(singlestr[0].ToString())))
            {
                ServerError.SetError(301, "");
                x.Append("");
                return x;
            }
            // The hit ids come from the text after " Hits". The offset of six skips that
            // five-character marker plus one more character, and the rest is split on ';'.
            StringBuilder b0 = CommandDispatcher.ExecuteCommand("select * where " + suchstr, 0, context);
            string res1 = b0.ToString();
            int che_length = res1.IndexOf(" Hits");
            res1 = res1.Substring(che_length + 6);
            string g4 = res1;
            delimiterChars = new char[] { ';' };
            res = g4.Split(delimiterChars);
            delimiterChars = new char[] { ';', '.', ':', '?', '!', ' ', ',' };
            TermScores.Clear();
            // The loop stops before the last split element, which is what remains after the final
            // ';'.
            for (h = 0; h <= (res.Length - 1 - 1); h++)
            {
                DocumentPositions.Clear();
                doc = 0;
                ii = Int32.Parse(res[h]);
                t1 = Neuronen.ExportNode(ii, 99, "", true);
                t1split = t1.Split(delimiterChars);
                // doc counts every token, whether kept or not, so positions are 1-based token
                // indexes, and none exceeds t1split.Length, which AddProximityScores receives as
                // the document length.
                for (tx = 0; tx <= (t1split.Length - 1); tx++)
                {
                    item = Settings.WordlistStore.Normalize(t1split[tx]);
                    doc = doc + 1;
                    if (IsIndexableTerm(item))
                    {
                        o1 = DocumentPositions.IndexOfKey(item);
                        if (o1 < 0)
                        {
                            DocumentPositions.Add(item, new TermPosting(doc.ToString() + ";", 0));
                        }
                        else
                        {
                            tl = (TermPosting)DocumentPositions.GetByIndex(o1);
                            where1 = tl.Where + doc.ToString() + ";";
                            tl.Where = where1;
                        }
                    }
                }
                // This must run after all positions of this document are recorded, because it
                // reads the complete position lists.
                AddProximityScores(t1split.Length);
                // Per-document points are added to the running totals, so a word gains from every
                // hit it appears in.
                for (ti = 0; ti <= (DocumentPositions.Count - 1); ti++)
                {
                    where1 = (string)DocumentPositions.GetKey(ti);
                    oldwhere = TermScores.IndexOfKey(where1);
                    tl = (TermPosting)DocumentPositions.GetByIndex(ti);
                    tp = tl.Points;
                    if (oldwhere < 0)
                    {
                        TermScores.Add(where1, tp);
                    }
                    else
                    {
                        ant = (double)TermScores.GetByIndex(oldwhere);
                        ant = ant + tp;
                        TermScores.SetByIndex(oldwhere, ant);
                    }
                }
            }
            // DocumentPositions is emptied before it is reused with double keys, since SortedList
            // cannot compare those with the string keys from the document pass.
            DocumentPositions.Clear();
            for (l = 0; l <= (TermScores.Count - 1); l++)
            {
                where1 = (string)TermScores.GetKey(l);
                score = (double)TermScores.GetByIndex(l);
                if (QueryTerms.IndexOfKey(where1) < 0)
                {
                    // Query words are left out. Equal scores are made unique by adding 0.01 until
                    // the key is free, so two words at 9500 become 9500 and 9500.01, and the later
                    // word ranks higher.
                    while (DocumentPositions.IndexOfKey(score) > -1)
                    {
                        score = score + .01;
                    }
                    DocumentPositions.Add(score, where1);
                }
            }
            // Walking the score-sorted list backwards yields the words from highest to lowest
            // score, each followed by ';'.
            for (ri = (DocumentPositions.Count - 1); ri >= 0; ri--)
            {
                item = (string)DocumentPositions.GetByIndex(ri);
                x.Append(item + ";");
            }
            DocumentPositions.Clear();
            TermScores.Clear();
            return x;
        }
        ///<summary>
        /// Berechnung der Ähnlichkeitspunkte anhand des Abstands der Wörter zu den Suchwörtern im Dokument.
        ///</summary>
        public static void AddProximityScores(int abslen)
        {
            int i, o1, tx, z2;
            TermPosting tl;
            double ty;
            int hithelp;
            string where;
            string item;
            string[] single;
            string[] single2;
            double x1, w1;
            int tx2;
            char[] delimiterChars = new char[] { ';' };
            // For each position ty of every query word found in this document, every recorded
            // word, the query word itself included, earns points for each of its own positions
            // other than ty. Split lists end in an empty entry, hence the < Length - 1 bounds.
            for (i = 0; i <= (QueryTerms.Count - 1); i++)
            {
                item = (string)QueryTerms.GetKey(i);
                o1 = DocumentPositions.IndexOfKey(item);
                if (o1 > -1)
                {
                    tl = (TermPosting)DocumentPositions.GetByIndex(o1);
                    where = tl.Where;
                    single = where.Split(delimiterChars);
                    for (z2 = 0; z2 < (single.Length - 1); z2++)
                    {
                        ty = double.Parse(single[z2].ToString());
                        for (tx = 0; tx <= (DocumentPositions.Count - 1); tx++)
                        {
                            tl = (TermPosting)DocumentPositions.GetByIndex(tx);
                            where = tl.Where;
                            single2 = where.Split(delimiterChars);
                            hithelp = Settings.WordlistStore.GetCounter(DocumentPositions.GetKey(tx).ToString());
                            for (tx2 = 0; tx2 < (single2.Length - 1); tx2++)
                            {
                                x1 = double.Parse(single2[tx2].ToString());
                                if (x1 != ty)
                                {
                                    if (Options.Method == 1)
                                    {
                                        // Closer words score higher. With abslen 100, ty 10 and x1
                                        // 15, this adds (1 - 5/100) * 10000 = 9500. Since
                                        // positions lie between 1 and abslen, each addition is
                                        // above 0 and at most 10000.
                                        w1 = (1 - Math.Abs(ty - x1) / abslen) * 10000;
                                        w1 = tl.Points + w1;
                                        tl.Points = w1;
                                    }
                                    if (Options.Method == 2 && hithelp > 0)
                                    {
                                        // Method 2 divides the same amount by the word's counter,
                                        // so 9500 with a counter of 5 adds 1900; words whose
                                        // counter is 0 or less get nothing.
                                        w1 = (1 - Math.Abs(ty - x1) / abslen) * 10000 / hithelp;
                                        w1 = tl.Points + w1;
                                        tl.Points = w1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        ///<summary>
        /// Prüft ob das übergebene Wort für die Bewertung berücksichtigt wird (Suchwort oder kein Stopwort, keine Zahl, mindestens vier Zeichen).
        ///</summary>
        public static bool IsIndexableTerm(string wordcheck)
        {
            // Query words are kept even if they are stopwords or short, so the proximity scoring
            // can find them.
            if (QueryTerms.IndexOfKey(wordcheck) > -1)
            {
                return true;
            }
            if (Settings.WordlistStore.IsStopword(wordcheck))
            {
                return false;
            }
            if (wordcheck.Length < 4)
            {
                return false;
            }
            double st;
            // NumberStyles.Any with a null provider parses with the current culture, so text with
            // thousands separators, currency signs or exponents also counts as a number and is
            // rejected.
            bool result = double.TryParse(wordcheck,
            System.Globalization.NumberStyles.Any,
            null, out st);
            if (result)
            {
                return false;
            }
            return true;
        }
        ///<summary>
        /// Löschen der Daten aus den SortedListen für die Wortpositionen, die Stopliste, die Punkte und die Suchwörter.
        ///</summary>
        public static void ResetState()
        {
            DocumentPositions.Clear();
            // Besides the ranking lists, this also empties the Stoplist held by
            // Settings.WordlistStore.
            Settings.WordlistStore.Stoplist.Clear();
            TermScores.Clear();
            QueryTerms.Clear();
        }
    }
}
