// Answer to a telegram (wenigma). Negative and Positive follow BattleFrontWenigma_Data.a_AnswerResult[0] and [1].
public enum WenigmaChoiceType
{
    None,
    Negative,
    Positive,
}
