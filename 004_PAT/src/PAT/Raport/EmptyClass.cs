/*
 * A class whose only behaviour is one read-write string property backed by a private field; the
 * field starts as "aaa" and accepts any value.
 */
using System.Windows.Forms;


namespace PAT.Raport
{ 
    public class EmptyClass
    {
        /// <summary>
        /// Domyślny konstruktor
        /// </summary>
        public EmptyClass()
        {
        }

        private string nazwaprogramu = "aaa";

        public string Nazwaprogramu
        {
            get
            {
                return nazwaprogramu;
            }
            set
            {
                nazwaprogramu = value;
            }
        }
    }
}
