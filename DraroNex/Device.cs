/*
 * Holds the fixed catalogue of supported instruments as static Device instances. Each has an
 * identifier, a display label, a command written as hex byte pairs, a regular expression whose
 * first group captures the reading, sample lines with expected captures, optional hint text and
 * serial settings. Model-specific behaviour comes from private nested subclasses that override
 * only what differs from the generic defaults. Values lists every instance in a fixed order, and
 * ByName maps a stored identifier back to its instance, falling back to GENERIC.
 */
using System;
using System.IO.Ports;
using System.Linq;

namespace DraroNex;

public class Device
{
    /// <summary>
    /// Some identifiers share one subclass with the same settings. DENVER_INSTRUMENT, SARTORIUS and
    /// SARTORIUS_ENTRIS all use SartoriusDevice, and KERN_SHIMADZU and SHIMADZU both use
    /// ShimadzuDevice; only Name and Display tell them apart.
    /// </summary>
    public static readonly Device GENERIC = new("GENERIC", "Generic measuring instrument");
    public static readonly Device BARCODE_ALPHA_COMPLETE = new TextDevice("BARCODE_ALPHA_COMPLETE", "Generic text device");
    public static readonly Device AND = new AndDevice("AND", "A&D");
    public static readonly Device AND_LCCU21 = new AndLccu21Device("AND_LCCU21", "A&D LCCU21");
    public static readonly Device ACCULAB_AL = new AcculabAlDevice("ACCULAB_AL", "Acculab AL");
    public static readonly Device ADAM_CBK = new AdamCbkDevice("ADAM_CBK", "Adam CBK/GBK/GFK");
    public static readonly Device ADAM_CPWPLUS = new AdamCpwplusDevice("ADAM_CPWPLUS", "Adam CPWplus");
    public static readonly Device ADAM_GC_WEIGHT = new AdamGcWeightDevice("ADAM_GC_WEIGHT", "Adam GBC / GFC weight");
    public static readonly Device ADAM_GC_PCS = new AdamGcPcsDevice("ADAM_GC_PCS", "Adam GBC / GFC pcs");
    public static readonly Device ADAM_HCB = new AdamHcbDevice("ADAM_HCB", "Adam HCB");
    public static readonly Device DENVER_INSTRUMENT = new SartoriusDevice("DENVER_INSTRUMENT", "Denver Instrument");
    public static readonly Device DINI_ARGEO = new DiniArgeoDevice("DINI_ARGEO", "Dini Argeo");
    public static readonly Device DINI_ARGEO_DFW = new DiniArgeoDfwDevice("DINI_ARGEO_DFW", "Dini Argeo DFW/DFWL");
    public static readonly Device KERN_SHIMADZU = new ShimadzuDevice("KERN_SHIMADZU", "Kern ABP, ABT, ACJ, ACS, PBJ, PBS");
    /// <summary>
    /// This identifier contains a space, not an underscore, and ByName finds it only when given
    /// exactly that text.
    /// </summary>
    public static readonly Device KERN_DE = new KernDeDevice("KERN DE", "Kern DE, PCB");
    public static readonly Device KERN_DMS = new KernDmsDevice("KERN_DMS", "Kern 572, 573, KB, DS, FKB");
    public static readonly Device KERN_KCP = new KernKcpDevice("KERN_KCP", "Kern KCP");
    public static readonly Device KERN_KFB = new KernKfbDevice("KERN_KFB", "Kern KFB");
    public static readonly Device MARS = new MarsDevice("MARS", "Mars Scale");
    public static readonly Device MT_SICS = new MtSicsDevice("MT_SICS", "Mettler Toledo (MT-SICS)");
    public static readonly Device MYWEIGH_ULTRA2 = new MyWeighUltra2Device("MYWEIGH_ULTRA2", "MyWeigh UltraShip-U2");
    public static readonly Device NCI = new NciDevice("NCI", "NCI Serial Communications Protocol");
    public static readonly Device OHAUS = new OhausDevice("OHAUS", "Ohaus");
    public static readonly Device OHAUSSPU = new OhausSpuTaNvDevice("OHAUSSPU", "Ohaus (legacy)");
    public static readonly Device PRECISA = new PrecisaDevice("PRECISA", "Precisa");
    public static readonly Device RADWAG = new RadwagDevice("RADWAG", "Radwag");
    public static readonly Device RICE_LAKE_1280 = new RiceLake1280Device("RICE_LAKE_1280", "Rice Lake 1280");
    public static readonly Device SARTORIUS = new SartoriusDevice("SARTORIUS", "Sartorius (legacy)");
    public static readonly Device SARTORIUS_ENTRIS = new SartoriusDevice("SARTORIUS_ENTRIS", "Sartorius Entris, ED, GK, GW ");
    public static readonly Device SARTORIUS_SBI = new SartoriusSbiDevice("SARTORIUS_SBI", "Sartorius (SBI)");
    public static readonly Device SARTORIUS_SICS = new SartoriusSicsDevice("SARTORIUS_SICS", "Sartorius (SICS)");
    public static readonly Device SHIMADZU = new ShimadzuDevice("SHIMADZU", "Shimadzu");
    public static readonly Device SMA_SCP = new SmaScpDevice("SMA_SCP", "Scale Manufacturers Association SCP");

    /// <summary>
    /// Must stay below the field declarations. Static initializers run in textual order, so placing
    /// this array above them would fill it with nulls. Any new instance must also be added here,
    /// because Valid and ByName search only this array.
    /// </summary>
    public static Device[] Values { get; } =
    [
        GENERIC, BARCODE_ALPHA_COMPLETE, AND, AND_LCCU21, ACCULAB_AL, ADAM_CBK, ADAM_CPWPLUS, ADAM_GC_WEIGHT, ADAM_GC_PCS, ADAM_HCB,
        DENVER_INSTRUMENT, DINI_ARGEO, DINI_ARGEO_DFW, KERN_SHIMADZU, KERN_DE, KERN_DMS, KERN_KCP, KERN_KFB, MARS, MT_SICS, MYWEIGH_ULTRA2,
        NCI, OHAUS, OHAUSSPU, PRECISA, RADWAG, RICE_LAKE_1280, SARTORIUS, SARTORIUS_ENTRIS, SARTORIUS_SBI, SARTORIUS_SICS, SHIMADZU, SMA_SCP
    ];

    /// <summary>
    /// Private, so only the nested classes below can derive from Device and the catalogue stays
    /// closed.
    /// </summary>
    private Device(string name, string display)
    {
        Name = name;
        Display = display;
    }

    /// <summary>
    /// Returns GENERIC whichever instance it is read from.
    /// </summary>
    public Device Default => GENERIC;

    public string Name { get; }
    public string Display { get; }
    /// <summary>
    /// Number unless a subclass overrides it; only TextDevice reports Text.
    /// </summary>
    public virtual DeviceType Type => DeviceType.Number;
    /// <summary>
    /// Empty here, meaning no command bytes. Subclasses supply a string of space-separated hex byte
    /// pairs.
    /// </summary>
    public virtual string Command => string.Empty;
    /// <summary>
    /// Matches an optional sign, then spaces, then digits with an optional dot or comma. On TEST
    /// 123.45 no match can start inside TEST, so it begins at the first space and captures   123.45
    /// with its leading spaces. Spaces before a sign are never captured, because the spaces come
    /// after the sign in the pattern.
    /// </summary>
    public virtual string Pattern { get; } = @"([-+]?\ *[0-9]*[\.,]?[0-9]+)";
    /// <summary>
    /// Each row holds a sample line, the text the pattern's first group should capture, and the
    /// number with padding, plus sign and spaces removed and a dot as separator. Empty expectations
    /// mark lines that must not match.
    /// </summary>
    public virtual string[,] TestStrings { get; } = new[,]
    {
        { "TEST  123.45", "  123.45", "123.45" }
    };

    public virtual string Message => string.Empty;
    /// <summary>
    /// These positional settings apply to every subclass that does not override them.
    /// </summary>
    public virtual ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10);

    /// <summary>
    /// Matches Name exactly and case-sensitively. Null or empty is rejected before the search.
    /// </summary>
    public static bool Valid(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }

        return Values.Any(s => s.Name.Equals(name));
    }

    /// <summary>
    /// Never throws for unknown, null or empty names; they map to GENERIC. Single would throw if
    /// two instances shared a Name, so identifiers must stay unique.
    /// </summary>
    public static Device ByName(string name)
    {
        if (!Valid(name))
        {
            return GENERIC;
        }

        return Values.Single(s => s.Name.Equals(name));
    }

    public override string ToString()
    {
        return Display;
    }

    private class TextDevice : Device
    {
        /// <summary>
        /// Captures a whole line up to the first carriage return or line feed, so any text counts
        /// as a reading.
        /// </summary>
        public override string Pattern { get; } = @"([^\r\n]+)";
        /// <summary>
        /// This table has two columns, not three. The sample and its expected capture are identical
        /// because the pattern takes the whole line.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { """([] !"#$%&'()*+,-./\d:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ\[\\^_`abcdefghijklmnopqrstuvwxyz{|}~]+)""", """([] !"#$%&'()*+,-./\d:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ\[\\^_`abcdefghijklmnopqrstuvwxyz{|}~]+)""" }
        };

        public TextDevice(string name, string display) : base(name, display)
        {
        }

        public override DeviceType Type => DeviceType.Text;
    }

    private class AcculabAlDevice : Device
    {
        /// <summary>
        /// Differs from the base settings only in its second value, 7, and in Parity.Space.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(9600, 7, StopBits.One, Parity.Space, 10);

        public AcculabAlDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "1B 50 0D 0A";
    }

    private class AndDevice : Device
    {
        /// <summary>
        /// Requires at least one sign character before the digits. In the last row, ST, 12345.67 kg
        /// has no sign, so nothing matches and both expectations are empty. With +00012.34 the
        /// capture keeps the zero padding, and only the third column drops it.
        /// </summary>
        public override string Pattern { get; } = @"([-+]+[0-9]*[\.,]?[0-9]+)";
        public override string[,] TestStrings { get; } = new[,]
        {
            { "ST, +00012.34 kg", "+00012.34", "12.34" },
            { "US, -00012,45 g", "-00012,45", "-12.45" },
            { "ST, +00000101 PC", "+00000101", "101" },
            { "ST, 12345.67 kg", string.Empty, string.Empty }
        };

        public override ComParameters ComParameters { get; } = new(2400, 7, StopBits.One, Parity.Even, 10);

        public AndDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "51 0D 0A";
    }

    private class AndLccu21Device : Device
    {
        /// <summary>
        /// Matches only after the literal US, prefix, so lines with any other prefix yield nothing.
        /// US,-0000.716  N captures -0000.716.
        /// </summary>
        public override string Pattern { get; } = @"US,([-+]+[0-9]*[\.,]?[0-9]+)";
        public override string[,] TestStrings { get; } = new[,]
        {
            { "US,-0000.716  N", "-0000.716", "-0.716" },
            { "US,+0005.259  N", "+0005.259", "5.259" }
        };

        public override ComParameters ComParameters { get; } = new(38400, 8, StopBits.One, Parity.Even, 10);

        public AndLccu21Device(string name, string display) : base(name, display)
        {
        }

        public override string Command => "52 4C 4D 56 0D 0A";
    }

    private class AdamCbkDevice : Device
    {
        public override ComParameters ComParameters { get; } = new(4800, 8, StopBits.One, Parity.None, 10);

        /// <summary>
        /// Uses the generic pattern. In   -1.8999 kg the leading spaces come before the sign and
        /// are left out, giving -1.8999.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "  1.9999 kg\n", "  1.9999", "1.9999" },
            { "  -1.8999 kg\n", "-1.8999", "-1.8999" }
        };

        public AdamCbkDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "50 0D 0A";
    }

    private class AdamCpwplusDevice : Device
    {
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 13);

        /// <summary>
        /// add:   A has no digits and yields no capture. In G/W:+  6.24 the spaces after the sign
        /// stay in the capture, because the generic pattern allows spaces between sign and digits.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "add:   A\n", string.Empty, string.Empty },
            { "G/W:+  6.24   kg\n\n\n\n", "+  6.24", "6.24" },
            { "-  5.10  kg\r\n", "-  5.10", "-5.10" },
            { "N/W:-  5.10   kg\n\n\n\n\r", "-  5.10", "-5.10" }
        };

        public AdamCpwplusDevice(string name, string display) : base(name, display)
        {
        }

        public override string Message => "Please make sure you scale is set to the correct transmission mode:\n\"trn2\" (continuous data output) or\n\"trn3\" (output when [Print] key is pressed or command is received).";
        public override string Command => "4E 0D 0A";
    }

    private class AdamGcWeightDevice : Device
    {
        /// <summary>
        /// The number must follow Wt. In Gross Wt   0.0020 kg, the \s? takes one space and the
        /// group takes the other two, capturing   0.0020. The Date and Time lines contain digits
        /// but no Wt, so they yield nothing.
        /// </summary>
        public override string Pattern { get; } = @"Wt\s?([-+]?\s*[0-9]*[\.,]?[0-9]+)";
        public override ComParameters ComParameters { get; } = new(4800, 8, StopBits.One, Parity.None, 10);

        public override string[,] TestStrings { get; } = new[,]
        {
            { "Date   07/09/2010\r", string.Empty, string.Empty },
            { "Time   16:20:15\r", string.Empty, string.Empty },
            { "Scale ID         \r", string.Empty, string.Empty },
            { "User ID          \r", string.Empty, string.Empty },
            { "Gross Wt   0.0020 kg\r", "  0.0020", "0.0020" },
            { "Net Wt     0.0845 kg\r", "    0.0845", "0.0845" }
        };

        public AdamGcWeightDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "50 0D 0A";
    }

    private class AdamGcPcsDevice : Device
    {
        /// <summary>
        /// Only a number followed by optional whitespace and pcs matches. The count is group 1 and
        /// the unit goes into a second group, so 123 pcs captures 123.
        /// </summary>
        public override string Pattern { get; } = @"([-+]?\s*[0-9]*[\.,]?[0-9]+)\s?(pcs)";
        public override ComParameters ComParameters { get; } = new(4800, 8, StopBits.One, Parity.None, 10);

        public override string[,] TestStrings { get; } = new[,]
        {
            { "123 pcs", "123", "123" }
        };

        public AdamGcPcsDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "50 0D 0A";
    }

    private class AdamHcbDevice : Device
    {
        /// <summary>
        /// With the generic pattern, a leading sign keeps the run of spaces after it: +      195.09
        /// g captures +      195.09.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "+      195.09 g \r\n", "+      195.09", "195.09" },
            { "-       23.48 g \r\n", "-       23.48", "-23.48" }
        };

        public AdamHcbDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "50 0D 0A";
        public override string Message => "Please make sure your scale is set to \"FOr 2\"\n(output format 2).";
    }

    private class DiniArgeoDevice : Device
    {
        /// <summary>
        /// The dot is required, which skips fields without one. In ST,NT,1,   2.000 the 1 is
        /// followed by a comma and cannot match, so the capture is    2.000.
        /// </summary>
        public override string Pattern { get; } = @"([-+]?\ *[0-9]*\.[0-9]+)";

        public override string[,] TestStrings { get; } = new[,]
        {
            { "ST,GS, 0.0,kg\r\n", " 0.0", "0.0" },
            { "ST,NT,1,   2.000,kg,PT,     1.000kg\r\n", "   2.000", "2.000" }
        };

        public DiniArgeoDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "52 45 41 44 0D 0A";
        public override string Message => "Captures first number with decimal point (e.g. 12.34).";
    }

    private class DiniArgeoDfwDevice : Device
    {
        /// <summary>
        /// A comma must come before and after the number, and spaces after the first comma fall
        /// outside the group. In 1,ST,     2.000, the ST field fails, and the next field captures
        /// 2.000 with no padding.
        /// </summary>
        public override string Pattern { get; } = @",\ *([-+]?\ *[0-9]*\.?[0-9]+),";

        public override string[,] TestStrings { get; } = new[,]
        {
            { "1,ST,     2.000,       0.000,         0,kg<13><10>\r\n", "2.000", "2.000" },
            { "1,ST,    -2.000,       2.005,         0,kg\r\n", "-2.000", "-2.000" }
        };

        public DiniArgeoDfwDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "52 45 58 54 0D 0A";
    }

    private class KernDeDevice : Device
    {
        /// <summary>
        /// In     -  12.5 g no match can start on the leading spaces, because a sign cannot follow
        /// spaces in the pattern, so the capture starts at the minus: -  12.5.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "    12.34 kg", "    12.34", "12.34" },
            { "    -  12.5 g", "-  12.5", "-12.5" }
        };

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10);

        public KernDeDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "77";
    }

    /// <summary>
    /// Keeps the generic pattern and test rows, and its settings equal the base values, so only
    /// Command differs.
    /// </summary>
    private class KernDmsDevice : Device
    {
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10);

        public KernDmsDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "77";
    }

    private class KernKcpDevice : Device
    {
        /// <summary>
        /// Same test rows and Command as MtSicsDevice. The settings differ only in the handshake:
        /// None here, XOnXOff there.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "S S       16.7 g\r\n", "       16.7", "16.7" },
            { "S S      -16.7 g\n", "-16.7", "-16.7" }
        };

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10, Handshake.None);

        public KernKcpDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "53 49 0D 0A";
    }

    private class KernKfbDevice : Device
    {
        public override string[,] TestStrings { get; } = new[,]
        {
            { "ST, G     0.50kg", "     0.50", "0.50" },
            { "US,N     0.50kg", "     0.50", "0.50" }
        };

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10);

        public KernKfbDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "57";
    }

    private class MarsDevice : Device
    {
        /// <summary>
        /// Same values as the base settings; only Command is specific.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10);

        public MarsDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "50 0D 0A";
    }

    private class MtSicsDevice : Device
    {
        /// <summary>
        /// S S      -16.7 g captures -16.7 without the spaces before the minus, while the unsigned
        /// row keeps its spaces:        16.7.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "S S       16.7 g\r\n", "       16.7", "16.7" },
            { "S S      -16.7 g\n", "-16.7", "-16.7" }
        };

        /// <summary>
        /// The only device here that uses XOnXOff flow control.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10, Handshake.XOnXOff);

        public MtSicsDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "53 49 0D 0A";
    }

    private class MyWeighUltra2Device : Device
    {
        /// <summary>
        /// No Command override, so Command stays empty. This matches the Message, which says the
        /// weight is sent from the scale's button.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 3);

        /// <summary>
        /// The generic pattern skips the leading control and letter characters and captures
        /// 0.248.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "\u0002\u000BD   0.248KO\u0003", "   0.248", "0.248" }
        };

        public MyWeighUltra2Device(string name, string display) : base(name, display)
        {
        }

        public override string Message => "Press SEND button on scale to send the weight (polling is not supported).";
    }

    private class NciDevice : Device
    {
        /// <summary>
        /// In  - 345.6kg the capture starts at the minus and keeps the single space after it: -
        /// 345.6.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "\n  345.6kg\r\nXX\r", "  345.6", "345.6" },
            { "\n - 345.6kg\r\nXX\r", "- 345.6", "-345.6" }
        };

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 3, Handshake.None);

        public NciDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "57 0D";
    }

    private class OhausDevice : Device
    {
        /// <summary>
        /// Uses every base default except Command.
        /// </summary>
        public OhausDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "49 50 0D 0A";
    }

    private class OhausSpuTaNvDevice : Device
    {
        /// <summary>
        /// Same Command as OhausDevice but different settings: 2400 and 7 in the first two
        /// positions.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(2400, 7, StopBits.One, Parity.None, 10);

        public OhausSpuTaNvDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "49 50 0D 0A";
    }

    private class PrecisaDevice : Device
    {
        public override ComParameters ComParameters { get; } = new(9600, 7, StopBits.One, Parity.Even, 10);

        public PrecisaDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "50 52 54 0D 0A";
    }

    private class RiceLake1280Device : Device
    {
        /// <summary>
        /// In SI   -    0.758 kg the spaces before the minus are dropped and those after it are
        /// kept, giving -    0.758.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "S         1.458 kg", "         1.458", "1.458" },
            { "SI   -    0.758 kg \n", "-    0.758", "-0.758" }
        };

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10, Handshake.None);

        public RiceLake1280Device(string name, string display) : base(name, display)
        {
        }

        public override string Command => "53 46 23 31 0D 0A";
    }

    private class RadwagDevice : Device
    {
        /// <summary>
        /// The unit letters after the number stop the match, so   313.0GG captures   313.0.
        /// </summary>
        public override string[,] TestStrings { get; } = new[,]
        {
            { "  313.0GG", "  313.0", "313.0" },
            { "-  988.8GN", "-  988.8", "-988.8" }
        };

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 10, Handshake.None);

        public RadwagDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "53 49 0D 0A";
    }

    private class SartoriusDevice : Device
    {
        /// <summary>
        /// Shared by DENVER_INSTRUMENT, SARTORIUS and SARTORIUS_ENTRIS. It is one of four classes
        /// using Handshake.RequestToSend, with SartoriusSbi, SartoriusSics and Shimadzu.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(1200, 7, StopBits.One, Parity.Odd, 10, Handshake.RequestToSend);

        public SartoriusDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "1B 50 0D 0A";
    }

    private class SartoriusSbiDevice : Device
    {
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.Odd, 10, Handshake.RequestToSend);

        public SartoriusSbiDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "1B 50 0D 0A";
    }

    private class SartoriusSicsDevice : Device
    {
        /// <summary>
        /// Same settings as SartoriusSbiDevice. Only the Command differs, and it equals the one
        /// used by MtSicsDevice, KernKcpDevice and RadwagDevice.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.Odd, 10, Handshake.RequestToSend);

        public SartoriusSicsDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "53 49 0D 0A";
    }

    private class ShimadzuDevice : Device
    {
        /// <summary>
        /// Shared by KERN_SHIMADZU and SHIMADZU.
        /// </summary>
        public override ComParameters ComParameters { get; } = new(1200, 8, StopBits.One, Parity.None, 13, Handshake.RequestToSend);

        public ShimadzuDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "68 48 53 0D";
    }

    private class SmaScpDevice : Device
    {
        /// <summary>
        /// A digit and at least one more character must come first, which skips the leading record
        /// digit. In  2GM      -7.650kg, \d takes 2, the lazy .+? grows to GM, and the group
        /// captures       -7.650 with its spaces.
        /// </summary>
        public override string Pattern { get; } = "\\d.+?(\\s*-?[0-9]*[\\.,]?[0-9]+)";

        public override ComParameters ComParameters { get; } = new(9600, 8, StopBits.One, Parity.None, 13, Handshake.None);

        public override string[,] TestStrings { get; } = new[,]
        {
            { " 2GM      -7.650kg ", "      -7.650", "-7.650" },
            { " 1N    100000lb ", "    100000", "100000" }
        };

        public SmaScpDevice(string name, string display) : base(name, display)
        {
        }

        public override string Command => "0A 57 0D";
    }
}
