// Stands in for the Singular attribution SDK: only the link parameters type is named by the game.
public class SingularLinkParams
{
}
