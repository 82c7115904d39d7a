/*
 * Exposes a minimum and a maximum as nullable decimals, read-only here.
 */
namespace elmeTia.Controls.CalcEditMinMax.Interface
{
    public interface I_CalcEditMinMax
    {
        decimal? MinValue { get; }

        decimal? MaxValue { get; }
    }
}
