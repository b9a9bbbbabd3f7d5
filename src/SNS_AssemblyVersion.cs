/*
 * Holds the four assembly version numbers, major, minor and two build parts, as compile-time
 * constants.
 */
using System;

static class SNS_AssemblyVersion
{
	public const Int32 SNS_NET_ASSEMBLY_VERSION_MAJOR = 8;
	public const Int32 SNS_NET_ASSEMBLY_VERSION_MINOR = 5;
	public const Int32 SNS_NET_ASSEMBLY_VERSION_BUILD_MAJOR = 4998;
	public const Int32 SNS_NET_ASSEMBLY_VERSION_BUILD_MINOR = 0;
}
