// Stand-in for the program's own error-report service, whose server is not part of this program.
// The start sets its handler; nothing sends through it.
namespace Telmebex.Most.CAT
{
	public class Handler
	{
	}

	public static class Context
	{
		public static Handler Handler { get; set; }
	}
}

namespace Telmebex.Most.CAT.Factory
{
	public static class Context
	{
		public static global::Telmebex.Most.CAT.Handler Handler()
		{
			return new global::Telmebex.Most.CAT.Handler();
		}
	}
}
