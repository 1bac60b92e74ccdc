// Stand-in for Mono's Mono.Xml.SecurityParser: only gives the Mono.Xml namespace that a file names.
namespace Mono.Xml
{
	public class SecurityParser
	{
	}
}
