// a_AnswerResult[0] and [1]
public enum WenigmaChoiceType
{
    None,
    Negative,
    Positive,
}
