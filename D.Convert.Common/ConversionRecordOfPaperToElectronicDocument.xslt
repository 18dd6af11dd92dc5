<?xml version="1.0" encoding="utf-8"?>
<!-- View of the record of a guaranteed conversion from paper to electronic form (see ConversionRecordOfPaperToElectronicDocument.xsd) as an HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:z="http://data.gov.sk/doc/eform/50349287.ConversionRecordOfPaperToElectronicDocument.sk/1.0" exclude-result-prefixes="z">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:template match="/z:ConversionRecordOfPaperToElectronicDocument">
    <html>
      <head>
        <title>Záznam o zaručenej konverzii</title>
      </head>
      <body>
        <h1>Záznam o zaručenej konverzii z listinnej podoby do elektronickej podoby</h1>
        <p>Evidenčné číslo: <xsl:value-of select="z:ConversionRecordEvidenceNumber" /></p>
        <p>Dátum a čas vykonania konverzie: <xsl:value-of select="z:ConversionExecutionDateTime" /></p>
        <xsl:for-each select="z:OriginalDocument">
          <h2>Pôvodný dokument <xsl:value-of select="position()" /></h2>
          <p>
            Názov: <xsl:value-of select="z:OriginalDocumentName" /><br />
            Druh: <xsl:value-of select="z:OriginalDocumentKind" /><br />
            Formát: <xsl:value-of select="z:OriginalDocumentFormat" />, formát novovzniknutého dokumentu: <xsl:value-of select="z:NewDocumentFormat" /><br />
            Počet listov: <xsl:value-of select="z:NumberOfSheets" />, počet neprázdnych strán: <xsl:value-of select="z:NonEmptyPageCount" />
          </p>
          <xsl:for-each select="z:PaperSize">
            <p>Formát papiera: <xsl:value-of select="z:PaperSizeName" /><xsl:text> </xsl:text><xsl:value-of select="z:PaperSizeOther" />, počet listov: <xsl:value-of select="z:PaperSizeNumberOfSheets" /></p>
          </xsl:for-each>
          <xsl:for-each select="z:SecurityFeature">
            <p>Bezpečnostný prvok: list <xsl:value-of select="z:SheetNumber" />, strana <xsl:value-of select="z:PageNumber" />, <xsl:value-of select="z:Placement" />, <xsl:value-of select="z:Description" /><xsl:text> </xsl:text><xsl:value-of select="z:DescriptionOther" />, strana novovzniknutého dokumentu <xsl:value-of select="z:NewDocumentPage" /></p>
          </xsl:for-each>
          <xsl:if test="z:OriginalDocumentAuthorization">
            <p>Autorizačné údaje: <xsl:value-of select="z:OriginalDocumentAuthorization" />; výsledok overenia: <xsl:value-of select="z:AuthorizationValidationResult" /></p>
          </xsl:if>
        </xsl:for-each>
        <h2>Novovzniknutý dokument v elektronickej podobe</h2>
        <xsl:for-each select="z:NewDocument">
          <p><xsl:value-of select="z:NewDocumentName" />: <xsl:value-of select="z:ElectronicFingerprintCalculationMethod" /><xsl:text> </xsl:text><xsl:value-of select="z:ElectronicFingerprintValue" /></p>
        </xsl:for-each>
        <h2>Osoba vykonávajúca zaručenú konverziu</h2>
        <p>
          <xsl:value-of select="z:PersonPerformingConversion/z:GivenName" /><xsl:text> </xsl:text><xsl:value-of select="z:PersonPerformingConversion/z:FamilyName" />, <xsl:value-of select="z:PersonPerformingConversion/z:Position" /><br />
          <xsl:value-of select="z:PersonPerformingConversion/z:LegalSubjectName" /><xsl:text> </xsl:text><xsl:value-of select="z:PersonPerformingConversion/z:LegalSubjectID" /><br />
          Použitý prostriedok: <xsl:value-of select="z:ConversionMeans" />
        </p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
