/*
 * Doubles single quotes so text can sit inside an SQL string literal; null stays null.
 */
namespace MidaVo.Core.Repository
{
	internal static class SqlText
	{
		public static string Escape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
