/// <summary>
/// A team that TeamController's players belong to.
/// </summary>
public class Team
{
}
