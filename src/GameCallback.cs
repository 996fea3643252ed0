/*
 * Declares the public GameCallback class, which has no members.
 */
using CoreLib;


public class GameCallback
{
}
