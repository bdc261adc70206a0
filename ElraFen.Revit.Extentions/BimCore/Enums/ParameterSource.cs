/*
 * Lists where a selectable parameter comes from; only instance external parameters exist.
 */
namespace ElraFen.BimCore.Enums
{
    public enum ParameterSource
    {
        InstanceExternalParameter
    }
}
