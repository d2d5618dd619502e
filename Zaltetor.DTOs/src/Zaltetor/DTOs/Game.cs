/*
 * Enumeration of games; Morrowind is its only member, so default(Game) is Morrowind.
 */
namespace Zaltetor.DTOs;

public enum Game
{
    Morrowind
}
