// Stand-in for the maker's framework (RaltaLia.Internationalization.MeasureUnits): unit system enum.
namespace RaltaLia.Internationalization.MeasureUnits
{
    public enum Units { SI, British }
}
