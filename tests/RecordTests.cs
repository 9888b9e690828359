using GPRConfiguration;
using Xunit;

public unsafe class RecordTests
{
	[Fact]
	public void RadarRecordsKeepTheirValuesAndRules()
	{
		RTX* rtx = (RTX*)Module1.@new(24U);
		Module1.RtxConstruct(rtx, 7);
		Module1.RtxSetFrequency(rtx, 400U);
		Module1.RtxSetPosition(rtx, 1f, 2f, 3f);
		Module1.RtxReset(rtx);
		Assert.Equal(-1, Module1.RtxGetId(rtx));
		Assert.Equal(400U, Module1.RtxGetFrequency(rtx));
		Assert.Equal(2f, Module1.RtxGetY(rtx));
	}
}
