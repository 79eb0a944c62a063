namespace PAT.Dane
{
    /// <summary>
    /// The code stored with an inspection made under one of the extra protocols: the protocol's
    /// number, e.g. "53" for the norm "NU53".
    /// </summary>
    internal class VeldatecCode
    {
        internal string CreateDefaultVeldatecCode(string norm)
        {
            return norm.StartsWith(Constants.VeldatecProtocolsPrerix) ? norm.Substring(Constants.VeldatecProtocolsPrerix.Length) : string.Empty;
        }

        internal bool VeldatecCodeIsCorrect(string code, string norm)
        {
            int number;
            return int.TryParse(code, out number) && norm == Constants.VeldatecProtocolsPrerix + code;
        }
    }
}
