/*
 * Holds a public Hashtable named Properties, empty when the store is created.
 */
using System.Collections;

using System.IO;

namespace PropertyStores {
    class StateStore {

        public void LoadFromReader(StreamReader reader,string line) {


        }

        public Hashtable Properties = new Hashtable() ;

        public StateStore() {}
    }
}
