/*
 * Per analog output unit: its ID number, one short output value per channel, and two response
 * codes.
 */
namespace MultiChAnemo1
{
    public class StructAnalogUnit
    {
        public int ID_No;

        public short[] ValOut = new short[CONST.EACH_HUB_CH_MAX_VOL];

        public int ResponseCode_OutSend;

        public int ResponseCode_OutSetting;
    }
}
