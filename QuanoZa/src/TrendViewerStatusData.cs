/*
 * Bundles a DatapointValue with a separate curve value in two public fields.
 */
namespace QuanoZa
{
	class TrendViewerStatusData
	{
		public DatapointValue Datapoint;
		public double CurveValue;

		public TrendViewerStatusData(DatapointValue dpValue, double curveValue)
		{
			Datapoint = dpValue;
			CurveValue = curveValue;
		}
	}
}
