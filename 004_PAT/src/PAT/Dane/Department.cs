/*
 * Holds one department record as nine private fields, each read and written through a matching
 * property with no checks. Either constructor fills every field, so the object is usable right
 * after creation.
 */
namespace PAT.Dane
{
    class Department
    {       
        private string name;
        private string wydk_1_id;        
        private string city;
        private string street;
        private string postCode;
        private string phoneNumber;
        private string email;
        private bool enabled;
        private string departmentID;

        public string Name
        {
            set { name = value; }
            get { return name; }
        }
        
        /// <summary>
        /// Holds an identifier kept apart from DepartmentID; both are plain strings and nothing
        /// here links or checks them.
        /// </summary>
        public string WYDk_1_ID
        {
            set { wydk_1_id = value; }
            get { return wydk_1_id; }
        }

        public string City
        {
            set { city = value; }
            get { return city; }
        }
        public string Street
        {
            set { street = value; }
            get { return street; }
        }
        public string PostCode
        {
            set { postCode = value; }
            get { return postCode; }
        }
        public string PhoneNumber
        {
            set { phoneNumber = value; }
            get { return phoneNumber; }
        }
        public string Email
        {
            set { email = value; }
            get { return email; }
        }
        public bool Enabled
        {
            set { enabled = value; }
            get { return enabled; }
        }
        public string DepartmentID
        {
            set { departmentID = value; }
            get { return departmentID; }
        }

        /// <summary>
        /// Sets every string to string.Empty and Enabled to false, so reads give an empty string
        /// rather than null. Null is only possible if a setter or the other constructor passes one
        /// in.
        /// </summary>
        public Department()
        {
            name = string.Empty;
            wydk_1_id = string.Empty;
            city = string.Empty;
            street = string.Empty;
            postCode = string.Empty;
            phoneNumber = string.Empty;
            email = string.Empty;
            enabled = false;
            departmentID = string.Empty;
        }
        /// <summary>
        /// Copies the arguments in this order with no validation, so nulls are stored as given.
        /// PhoneNo goes into the PhoneNumber field.
        /// </summary>
        public Department(string Name, string WYDk_1_ID, string City, string Street, string PostCode, string PhoneNo, string Email, bool Enabled,string DepartmentID)
        {
            name = Name;
            wydk_1_id = WYDk_1_ID;
            city = City;
            street = Street;
            postCode = PostCode;
            phoneNumber = PhoneNo;
            email = Email;
            enabled = Enabled;
            departmentID = DepartmentID;
        }

    }
}
