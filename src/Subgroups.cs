namespace MB
{
    /// <summary>
    /// Group numbers of the nitrogen and sulfur groups that isAmin and isSulf assign. They are
    /// the same numbers that the other files test for these groups as literals.
    /// </summary>
    public enum Subgroups
    {
        Arom_NH = 8,
        Imine = 38,
        Amine2 = 39,
        Amine2_Ring = 40,
        Amine3 = 41,
        Amine3_Ring = 42,
        Anilino = 43,
        Anil = 44,
        Sulfides = 46,
        Sulfoxide = 47,
        Sulfoxide_Ring = 48,
        Di_Sulfide = 49,
        N_Aromatic = 88,
        Alpha_Hydroxy_imine = 148,
        Aromatic_diamine = 153,
        Arom_Diamine_Ring = 154,
        Aromatic_amine_ring = 155,
        Anylimide = 157,
        ArylImide = 158
    }
}
