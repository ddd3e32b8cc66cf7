/*
 * Serializable definition classes: DataDictonary holds a field's input, validation and index
 * settings with fixed defaults, Statistik holds min, max, sum and counter slots, and
 * StructVarianten ties a named variant to one DataDictonary and one Statistik of its own.
 */
using System;

namespace DalbeLia.SearchServer
{
    [Serializable]
    public class DataDictonary
    {
        public Int32 Type;
        public string Format;
        public string Relation;
        public string Plausibility;
        public string ControlType;
        public string Source;
        public string Default;
        public string Tooltip;
        public bool Dublicate;
        public bool Must;
        public string Validity;
        public string QuestionText;
        public bool Hide;
        public bool ReadOnly;
        public string Index;
        public bool AsciiIndex;
        public bool SoundIndex;

        /// <summary>
        /// These private lists are never assigned in the constructor and so stay null.
        /// Serialization still includes them because they are fields of a [Serializable] class.
        /// </summary>
        private System.Collections.SortedList AsciiIndexList;

        private System.Collections.SortedList SoundIndexList;

        /// <summary>
        /// Index defaults to the string "323", ControlType to "singleLine", and Dublicate starts
        /// true while Must starts false.
        /// </summary>
        public DataDictonary()
        {
            Type = 1;
            Format = "";
            Relation = "";
            Plausibility = "";
            ControlType = "singleLine";
            Source = "";
            Default = "";
            Tooltip = "";
            Dublicate = true;
            Must = false;
            Validity = "";
            QuestionText = "";
            Hide = false;
            ReadOnly = false;
            Index = "323";
            AsciiIndex = false;
            SoundIndex = false;
        }
    }

    [Serializable]
    public class Statistik
    {
        public double min;
        public double max;
        public double sum;
        public long counter;

        public Statistik()
        {
            // min starts at 99999999 and max at -9999999, not at the double limits.
            min = 99999999;
            max = -9999999;
            sum = 0;
            counter = 0;
        }

    }

    [Serializable]
    public class StructVarianten
    {
        public string VariantenAlias;
        public string VariantName;
        public string VariantRelation;
        public string VariantRelationReverse;
        public DataDictonary DataDictonaryD;
        public Statistik StatistikDefintion;
        public bool checkedVar;
        public string Rule;
        public bool DontUse;
        public string Couple;

        public string Cleaner;
        public bool Soft;

        /// <summary>
        /// Name fills both VariantName and VariantenAlias. Each variant creates its own
        /// DataDictonary and Statistik, so variants never share these objects. checkedVar and Rule
        /// keep their defaults of false and null.
        /// </summary>
        public StructVarianten(string Name)
        {
            VariantName = Name;
            VariantenAlias = Name;
            VariantRelation = "";
            VariantRelationReverse = "";
            DontUse = false;
            Soft = false;
            Couple = "";
            Cleaner = "";
            DataDictonaryD = new DataDictonary();
            StatistikDefintion = new Statistik();
        }
    }
}
