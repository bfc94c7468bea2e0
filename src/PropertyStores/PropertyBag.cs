/*
 * Holds properties in a public Hashtable and returns them as strings.
 */
using System;
using System.Collections;

using System.IO;

namespace PropertyStores {
    class PropertyBag {

        public void LoadFromStream(StreamReader reader,string line) {
        }

        public string GetText() {
            return GetProperty("Text");
        }

        public string GetProperty(string key) {

            string value = "";
            // The key is lowercased, so only entries stored under lowercase keys match. A hit
            // loses every double quote, so "\"OK\"" gives OK, and a miss gives "".
            if (Properties.ContainsKey(key.ToLower())) {

                value = Properties[key.ToLower()].ToString().Replace("\"","");

            }
            return value ; 
        }

        public Hashtable Properties = new Hashtable() ;

        public PropertyBag() {}
    }
}
