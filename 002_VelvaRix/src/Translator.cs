/*
 * Translates a fixed set of tool descriptions into English by exact dictionary lookup, returning
 * any unknown text unchanged.
 */
using System.Collections.Generic;
using VelvaRix.Model;

namespace VelvaRix
{
    public class Translator
    {
        private Dictionary<string, string> _dictionary = new Dictionary<string, string>();
        public Translator()
        {
            _dictionary.Add("FREZ TRZPIENIOWY - SILVER LINE", "FLAT END MILL - SILVER LINE");
            _dictionary.Add("FREZ VHM Z PROMIENIEM NAROZA- SILVERLINE", "END MILLING CUTTER WITH CORNER RADIUS VHM - SILVERLINE");
            _dictionary.Add("FREZ DO OBRÓBKI WYKANCZAJACEJ", "ENDMILL");
            _dictionary.Add("WIERTLO KRETE VHM", "DRILL VHM");
            _dictionary.Add("FREZ Z CZOLEM KULISTYM", "BALL NOSE MILL");
            _dictionary.Add("FREZ TORUSOWY VHM", "HOG NOSE MILL VHM");
        }

        public string Translate(string word )
        {
            string ret;
            // Lookup is exact and case-sensitive, so extra spaces or different casing fall through
            // to the original word; a null word makes TryGetValue throw.
            if(  _dictionary.TryGetValue(word, out ret) == false )
            return word;

            return ret;
        }
    }
}
