namespace Creatures
{
	/// <summary>
	/// The service region the build is made for.
	/// </summary>
	public enum ServiceNations
	{
		KOR,
		Global,
		PG,
		MJ,
		TWN,
		VNM,
		SEA,
		AUDIT,
		GODLIKE,
		FENRADOR,
		VELVORO,
		MJ_RENBEZA,
		MARKETING,
	}
}
