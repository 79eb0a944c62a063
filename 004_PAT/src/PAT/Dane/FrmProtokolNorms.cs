/*
 * Defines one protocol form per group of norms, each a subclass of FrmProtokol. Every constructor
 * hands its arguments to the FrmProtokol constructor and then calls ShowProtocol with the norm's
 * key and the device information. The key string is the only difference between the classes.
 * ShowProtocol runs only after the base constructor has returned, so it can use the data storage,
 * edit mode and field list that the base has already received.
 */
using System.Collections.Generic;

namespace PAT.Dane
{
    // Protokoły norm bez własnego układu: pola normy z ColumnsSetup, reszta w FrmProtokol.

    /// <summary>
    /// Protokół normy N1
    /// </summary>
    class FrmProtokolN1 : FrmProtokol
    {
        /// <summary>
        /// Passing dane by ref twice makes the base constructor's parameter an alias of the
        /// caller's own variable, so if the base assigns to it, the caller's variable changes.
        /// </summary>
        internal FrmProtokolN1(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            // This must follow the base constructor, because ShowProtocol relies on state that the
            // base set up from the constructor arguments.
            ShowProtocol("N1", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N2 i N3
    /// </summary>
    class FrmProtokolN3 : FrmProtokol
    {
        internal FrmProtokolN3(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            // The key is "N3" even though the summary lists N2 as well, so this class itself does
            // not tell the two norms apart.
            ShowProtocol("N3", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N4
    /// </summary>
    class FrmProtokolN4 : FrmProtokol
    {
        internal FrmProtokolN4(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N4", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N5
    /// </summary>
    class FrmProtokolN5 : FrmProtokol
    {
        internal FrmProtokolN5(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            // A new norm form follows the same pattern: forward the three arguments to the base,
            // then pass its own key here.
            ShowProtocol("N5", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N6
    /// </summary>
    class FrmProtokolN6 : FrmProtokol
    {
        internal FrmProtokolN6(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N6", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N7
    /// </summary>
    class FrmProtokolN7 : FrmProtokol
    {
        internal FrmProtokolN7(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N7", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N9
    /// </summary>
    class FrmProtokolN9 : FrmProtokol
    {
        internal FrmProtokolN9(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N9", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N10
    /// </summary>
    class FrmProtokolN10 : FrmProtokol
    {
        internal FrmProtokolN10(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N10", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N12
    /// </summary>
    class FrmProtokolN12 : FrmProtokol
    {
        internal FrmProtokolN12(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N12", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N13, N1_Renlalor i N3_Renlalor
    /// </summary>
    class FrmProtokolN13 : FrmProtokol
    {
        internal FrmProtokolN13(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            // One key, "N13", serves all three norms named in the summary, so those norms share
            // the same protocol.
            ShowProtocol("N13", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N14
    /// </summary>
    class FrmProtokolN14 : FrmProtokol
    {
        internal FrmProtokolN14(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            ShowProtocol("N14", infoUrzadzenia);
        }
    }

    /// <summary>
    /// Protokół normy N15 i N2_Renlalor
    /// </summary>
    class FrmProtokolN15 : FrmProtokol
    {
        internal FrmProtokolN15(ref DataStorage dane, DeviceInfo infoUrzadzenia, EditMode editMode, List<string> fields)
            : base(ref dane, editMode, fields)
        {
            // "N15" is also the key used for N2_Renlalor, as the summary says; no code here
            // separates them.
            ShowProtocol("N15", infoUrzadzenia);
        }
    }
}
