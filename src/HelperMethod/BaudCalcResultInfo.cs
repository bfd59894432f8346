/*
 * Holds one candidate CAN bit-timing result as display text; CANBaudReg2's list methods fill one
 * per library entry, with a 1-based Id.
 */
namespace CanConfigSoftware.SunnyUI.HelperMethod
{
    public class BaudCalcResultInfo
    {
        public int Id { get; set; }

        public string Tsjw { get; set; }

        public string BRP { get; set; }

        public string Tbs1 { get; set; }

        public string Tbs2 { get; set; }

        public string CiaVal { get; set; }

        public string BaudVal { get; set; }

        public string Diff { get; set; }
    }
}
