using System;
using System.Collections;

using RaltaLia.Acq;

namespace RaltaLia.Instruments.RalneVan
{
  /// <summary>
  /// Data type returned by the 8960 Test Bench
  /// </summary>
  [Serializable]
  class LV8960Data : LVAcqData
  { const int NB_BYTES = (7 * 4); // 7 floats
    /// <summary>
    /// Reserves 28 bytes, which is seven 4-byte floats, for one block of readings.
    /// </summary>
    public LV8960Data()
      : base((LVAcqDataType)InstrumentDataType.LV8960, NB_BYTES)
    {

    }
    /// <summary>
    /// Clone this object.
    /// </summary>
    /// 
    /// <returns>A clone of this object.</returns>
    /// 
    /// <see cref="ICloneable.Clone"/>
    public override object Clone()
    {
      // The new instance already has its own 28-byte buffer, so the bytes are copied into it in
      // place.
      LV8960Data data = new LV8960Data();
      this.mData.CopyTo(data.mData, 0);
      return data;
    }

    /// <summary>
    /// Get data available for all channels
    /// </summary>
    /// <returns>An ArrayList containing all channel data</returns>
    public ArrayList GetAllChannels()
    {
       // The list holds a single entry, the seven-value array of channel 0.
       ArrayList list = new ArrayList();

       for (int i = 0; i < 1; i++)
       {
          list.Add(GetData(i));
       }
       return list;
    } //GetAllChannels

    /// <summary>
    /// Get the data for the specified channel.
    /// </summary>
    /// <param name="channel">Index of the data to get.</param>
    /// <returns>The data for the specified channel.</returns>
    unsafe float[] GetData(int channel)
    {
       float val = 0.0f;
       short size = 7;
       float[] list = new float[size];

       //valid channel?
       if (channel < 1)
       {
          for (int i = 0; i < size; i++)
          {
             // Reading i of channel 0 starts at byte i*4, so reading 3 spans bytes 12 to 15.
             int _Index = (i * 4) + (channel * NB_BYTES);
             fixed (byte* _Ptr = &mData[_Index])
             {
                // The four bytes are taken as a float in the host's byte order.
                val = *((float*)(_Ptr));
             }

             list.SetValue(val, i);
          }
       }

       // For a channel of 1 or more, all seven readings stay 0.
       return list;
    } //GetData
  }
}
