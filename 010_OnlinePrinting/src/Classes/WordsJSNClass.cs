/*
 * Models the words reply: a status plus entries, each a word_key with its value_ar and value_en
 * text.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OnlinePrinting.Classes
{
    public class WordsJSN
    {
        public string word_key { get; set; }
        public string value_ar { get; set; }
        public string value_en { get; set; }
    }

    public class WordsJSNClass
    {
        public string status { get; set; }
        public List<WordsJSN> data { get; set; }
    }
}
