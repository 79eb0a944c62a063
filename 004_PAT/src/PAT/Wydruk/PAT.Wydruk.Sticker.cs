/*
 * Holds the five text fields and the number of one printed sticker. The constructor replaces each
 * null or empty text with "---" so every field prints something, while the setters store values as
 * given.
 */
using MigraDocCore.DocumentObjectModel;
using System;

namespace PAT.Wydruk
{
    public class Sticker
    {
        private string _evidenceN;

        private string _testDate;

        private string _nextDate;

        private string _SN;

        private string _result;

        private int _stickerNumber;

        /// <summary>
        /// stickerNumber is kept unchanged. For example, a null SN and an empty result both become
        /// "---".
        /// </summary>
        public Sticker(string evidenceN, string SN, string testDate, string nextDate, string result,
            int stickerNumber)
        {
            if (!String.IsNullOrEmpty(evidenceN))
                _evidenceN = evidenceN;
            else
                _evidenceN = "---";

            if (!String.IsNullOrEmpty(testDate))
                _testDate = testDate;
            else
                _testDate = "---";

            if (!String.IsNullOrEmpty(nextDate))
                _nextDate = nextDate;
            else
                _nextDate = "---";

            if (!String.IsNullOrEmpty(SN))
                _SN = SN;
            else
                _SN = "---";

            _stickerNumber = stickerNumber;
            if (!String.IsNullOrEmpty(result))
                _result = result;
            else
                _result = "---";
        }

        /// <summary>
        /// Setters skip the "---" substitution, so assigning null here leaves the field null.
        /// </summary>
        public string EvidenceN
        {
            get { return _evidenceN; }
            set { _evidenceN = value; }
        }

        public string TestDate
        {
            get { return _testDate; }
            set { _testDate = value; }
        }

        public string NextTestDate
        {
            get { return _nextDate; }
            set { _nextDate = value; }
        }

        public string SN
        {
            get { return _SN; }
            set { _SN = value; }
        }

        public int StickerNumber
        {
            get { return _stickerNumber; }
            set { _stickerNumber = value; }
        }

        public string Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
}
