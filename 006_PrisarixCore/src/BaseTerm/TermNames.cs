/*
 * Names every term slot by position: 229 members whose ordinals are grouped in ranges by kind of
 * term, as the id comments mark.
 */
namespace Prisarix.Core.BaseTerm {
    public enum TermNames {
        Text1, Text2, Text3, Text4, Text5, Text6, Text7, Text8, Text9, Text10, // id:0~
        Text11, Text12, Text13, Text14, Text15, Text16, Text17, Text18, Text19, Text20,
        Text21, Text22, Text23, Text24, Text25, Text26, Text27, Text28, Text29, Text30,
        Text31, Text32, Text33, Text34, Text35, Text36, Text37, Text38, Text39, Text40,
        Text41, Text42, Text43, Text44, Text45, Text46, Text47, Text48, Text49, Text50,
        Text51, Text52, Text53, Text54, Text55, Text56, Text57, Text58, Text59, Text60,
        Text61, Text62, Text63, Text64, Text65, Text66, Text67, Text68, Text69, Text70,
        Text71, Text72, Text73, Text74, Text75, Text76, Text77, Text78, Text79, Text80,
        Text81, Text82, Text83, Text84, Text85, Text86, Text87, Text88, Text89, Text90,
        Text91, Text92, Text93, Text94, Text95, Text96, Text97, Text98, Text99, Text100,
        Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, Num10, // id:100~
        Num11, Num12, Num13, Num14, Num15, Num16, Num17, Num18, Num19, Num20,
        /// <summary>
        /// Int1 is 120, after the twenty Num slots, so Int5 is 124.
        /// </summary>
        Int1, Int2, Int3, Int4, Int5, Int6, Int7, Int8, Int9, Int10,
        Int11, Int12, Int13, Int14, Int15, Int16, Int17, Int18, Int19, Int20,
        /// <summary>
        /// Check1 is 140; inserting any member above shifts every later ordinal and breaks the id
        /// ranges.
        /// </summary>
        Check1, Check2, Check3, Check4, Check5, Check6, Check7, Check8, Check9, Check10,
        Check11, Check12, Check13, Check14, Check15, Check16, Check17, Check18, Check19, Check20,
        /// <summary>
        /// Date1 is 160.
        /// </summary>
        Date1, Date2, Date3, Date4, Date5, Date6, Date7, Date8, Date9, Date10,
        Date11, Date12, Date13, Date14, Date15, Date16, Date17, Date18, Date19, Date20,
        /// <summary>
        /// Time1 is 180, and Time20 at 199 closes the block before Category1 at 200.
        /// </summary>
        Time1, Time2, Time3, Time4, Time5, Time6, Time7, Time8, Time9, Time10,
        Time11, Time12, Time13, Time14, Time15, Time16, Time17, Time18, Time19, Time20,
        Category1, Category2, Category3, Category4, Category5, Category6, Category7, Category8, Category9, Category10, // id:200~
        Category11, Category12, Category13, Category14, Category15, Category16, Category17, Category18, Category19, Category20,
        /// <summary>
        /// Period1 is 220, right after Category20 at 219.
        /// </summary>
        Period1,
        /// <summary>
        /// System fields follow, from UpdatedAt at 221 through Ex at 225.
        /// </summary>
        UpdatedAt, UpdatedBy, CreatedAt, CreatedBy, Ex,
        /// <summary>
        /// BaseId is 226, and BaseOneId, the last member, is 228.
        /// </summary>
        BaseId, BaseManyId, BaseOneId
    }
}
