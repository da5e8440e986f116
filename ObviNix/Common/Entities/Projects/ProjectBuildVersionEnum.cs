/*
 * Two build versions, implicitly numbered 0 (VS2017) and 1 (VS2019).
 */
namespace ObviNix.Common.Entities.Projects
{
    public enum ProjectBuildVersionEnum
    {
        VS2017,
        VS2019
    }
}
