/*
 * Public-field struct holding integer settings, source bytes with their length, and a
 * two-dimensional byte matrix.
 */
namespace EvvoDex.Pstyle.Drawing.Fx20 {
  public struct QR_PARAM {
    public int nModel;
    public int nVersion;
    public int nLevel;
    public byte[] pSource;
    public int nSourceLen;
    public byte[,] pModuleMatrix;
    public int nModuleLen;
    public int dmmy;
  }
}
