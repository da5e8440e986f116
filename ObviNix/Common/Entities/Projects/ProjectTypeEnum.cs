/*
 * Three project kinds, implicitly numbered 0, 1 and 2 in declaration order.
 */
namespace ObviNix.Common.Entities.Projects
{
    public enum ProjectTypeEnum
    {
        NET_WEB,
        VUE,
        NET_XAM_ANDROID
    }
}
