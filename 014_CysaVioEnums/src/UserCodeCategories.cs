/*
 * Twenty-three code categories, numbered 0 through 22 in alphabetical order, so
 * default(UserCodeCategories) is AcheivementTypes. The explicit values keep each integer fixed, so
 * a new category can take 23 without renumbering the others.
 */
namespace CysaVio.Enums
{
    public enum UserCodeCategories
    {
        AcheivementTypes = 0,
        Benefits = 1,
        Certification = 2,
        DependentType = 3,
        DisabilityType = 4,
        EducationDegree = 5,
        EducationHonor = 6,
        EducationLevel = 7,
        EducationMajor = 8,
        EEOCode = 9,
        EvaluationType = 10,
        Grade = 11,
        JobStatus = 12,
        MartialStatus = 13,
        MilitaryStatus = 14,
        PhoneCaption = 15,
        Relationship = 16,
        Title = 17,
        TrainingClass = 18,
        Union = 19,
        UserDefinedField = 20,
        WarningType = 21,
        WorkChangeReason = 22
    }
}
