/*
 * Declares the SDK-wide calls a platform client provides: initialising with an account id, GDPR
 * consent and applicability, log level, and audience details such as age, age group, location,
 * year of birth, gender, education, language and interests, given as strings or integers.
 */
namespace InMobiAds.Common
{
    using System;

    interface IInMobiPluginClient
    {
        void Init(String accountId);
        void setGDPRConsent(bool consent);
        void setGDPRApplicable(int applicable);
        void SetLogLevel(String logLevel);
        void SetAge(int age);
        void SetAgeGroup(String ageGroup);
        void SetAreaCode(String areaCode);
        void SetPostalCode(String postalCode);
        void SetLocationWithCityStateCountry(String city, String state, String country);
        void SetYearOfBirth(int yearOfBirth);
        void SetGender(String gender);
        void SetEducation(String education);
        void SetLanguage(String language);
        void SetInterests(String interests);
    }
}
