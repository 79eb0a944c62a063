/*
 * Holds one sticker's data as strings: the code that becomes the barcode, and four optional text
 * fields printed beneath it.
 */
namespace BarCodeGenerator
{
    public class ClassBarcode
    {
        /// <summary>
        /// Every field starts as an empty string, and the sticker layout treats an empty field as
        /// absent.
        /// </summary>
        private string code, sn, name, lastMeasurementDate, testResult;
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }
        public string SN
        {
            get
            {
                return this.sn;
            }
            set
            {
                this.sn = value;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public string LastMeasurementDate
        {
            get
            {
                return this.lastMeasurementDate;
            }
            set
            {
                this.lastMeasurementDate = value;
            }
        }
        public string TestResult
        {
            get
            {
                return this.testResult;
            }
            set
            {
                this.testResult = value;
            }
        }

        /// <summary>
        /// Sets all five fields to empty rather than null, since the sticker layout reads each
        /// field's Length.
        /// </summary>
        public ClassBarcode() 
        {
            this.code = string.Empty;
            this.sn = this.name = this.lastMeasurementDate = this.testResult = string.Empty;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the text fields are empty strings
        /// before the code is set.
        /// </summary>
        public ClassBarcode(string Code):this()
        {
            this.Code = Code;
        }
    }
}
