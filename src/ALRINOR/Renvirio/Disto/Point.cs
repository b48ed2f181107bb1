/*
 * Plain three-coordinate value type holding X, Y and Z as doubles.
 */
namespace ALRINOR.Renvirio.Disto
{
  internal struct Point
  {
    public double dX;
    public double dY;
    public double dZ;
  }
}
