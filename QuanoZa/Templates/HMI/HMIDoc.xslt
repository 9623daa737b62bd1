<?xml version="1.0" encoding="utf-8"?>
<!--
  HMI documentation as an HTML page. Input: the documentation that HMI Generate has the HMI server
  write (HMIDoc.xml): a root element with one element per documented member, its id and
  attributes, and its value as text. Each becomes a table row.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/*">
    <html>
      <head><title>HMI documentation</title></head>
      <body>
        <h1>HMI documentation</h1>
        <table border="1">
          <xsl:for-each select="*">
            <tr>
              <xsl:for-each select="@*"><td><xsl:value-of select="."/></td></xsl:for-each>
              <td><xsl:value-of select="."/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
