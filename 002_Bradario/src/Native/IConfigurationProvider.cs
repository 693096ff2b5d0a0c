/*
 * Supplies the platform configuration and a string source for service settings.
 */
using Native;
using Services;
using Collections;

#pragma warning disable 618
namespace Native
{
    internal interface IConfigurationProvider
    {
        PlatformConfiguration GetPlatformConfiguration();
        IStringSource GetServiceConfiguration();
    }

}
